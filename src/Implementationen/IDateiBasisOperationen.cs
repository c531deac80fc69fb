namespace Implementationen
{
    public interface IDateiBasisOperationen
    {
        bool ExistiertDieDatei(string dateiname);
    }
}
