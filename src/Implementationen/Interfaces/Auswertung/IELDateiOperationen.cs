/*
 * Declares copying EasyLimit files and deleting them from a temp directory, each reporting through
 * FehlerObjekt, plus a file name property.
 */
using GlobaleDefinitionen;

namespace Implementationen.Interfaces.Auswertung
{
    public interface IELDateiOperationen
    {
        FehlerObjekt KopiereEasyLimitDateien(ServerParameter serverParameter);
        FehlerObjekt LoescheEasyLimitDateienImTempVerzeichnis(ServerParameter serverParameter);
        string ELDateiName { get; }
    }
}
