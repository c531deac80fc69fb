/*
 * Gives the search adapter for a grouping level, implemented by AbbildungSucheAdapterFactory.
 */
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Abbildung
{
    public interface IAbbildungSucheAdapterFactory
    {
        AbbildungSucheAdapter AdapterFuer(GruppierungsebeneTyp gruppierungsebeneTyp);
    }
}
