/*
 * Contract that runs the Wgru-hierarchy check procedure with its booking parameters and returns a
 * Buchungsergebnis.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISpAusfuehrerCheckWgruhierarchie
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterWgruhierarchie parameter);
    }
}
