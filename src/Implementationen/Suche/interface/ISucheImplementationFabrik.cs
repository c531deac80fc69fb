/*
 * Factory contract that returns the search implementation for a grouping level type.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISucheImplementationFabrik
    {
        ISucheImplementation Erzeuge(GruppierungsebeneTyp gruppierungsebeneTyp);
    }
}
