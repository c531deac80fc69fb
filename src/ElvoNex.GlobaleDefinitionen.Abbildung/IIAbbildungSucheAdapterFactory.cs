using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Abbildung
{
    public interface IIAbbildungSucheAdapterFactory
    {
        AbbildungSucheAdapter AdapterFuer(GruppierungsebeneTyp gruppierungsebeneTyp);
    }
}
