using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISpAusfuehrerCheckFrabhierarchie
    {
        Buchungsergebnis Execute(ServerParameter serverParameter, BuchungsparameterFarbhierarchie parameter);
    }
}
