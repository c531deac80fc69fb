using GlobaleDefinitionen;

namespace Implementationen.Interfaces.Auswertung
{
    public interface IELDateiOperationen
    {
        FehlerObjekt KopiereEasyLimitDateien(ServerParameter serverParameter);
        FehlerObjekt LoescheEasyLimitDateienImTempVerzeichns(ServerParameter serverParameter);
        string ELDateiName { get; }
    }
}
