using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Prüft, ob die Lizenz der Datenbank einen Vorgang erlaubt.
    /// </summary>
    public interface ILicensingProvider
    {
        bool IstKasseNeuanlageLizenziert(ServerParameter serverParameter);
    }
}
