/*
 * Contract for turning an object into XML text and back again.
 */
namespace ElvoNex.GlobaleDefinitionen.Basis.Backend
{
    public interface IXmlSerialisierer
    {
        string Serialisiere(object objekt);

        T DeSerialisiere<T>(string xml);
    }
}
