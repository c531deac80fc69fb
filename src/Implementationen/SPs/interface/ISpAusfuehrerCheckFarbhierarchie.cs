/*
 * Contract that runs the color-hierarchy check procedure with its booking parameters and returns a
 * Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISpAusfuehrerCheckFarbhierarchie
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterFarbhierarchie parameter);
    }
}
