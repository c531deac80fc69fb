using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IFedasService : IImplementation<Fedas>
    {
        bool IstFedasGueltig(ServerParameter parameter, string fedas);
    }
}
