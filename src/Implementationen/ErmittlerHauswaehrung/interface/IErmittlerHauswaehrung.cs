/*
 * Contract that determines the home currency; Initialisiere supplies database access before
 * ErmittleHauswaehrungFuer is called.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IErmittlerHauswaehrung
    {
        string ErmittleHauswaehrungFuer(ServerParameter serverParameter);
        void Initialisiere(IDbZugriff dbZugriff);
    }
}
