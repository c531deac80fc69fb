/*
 * Adds to the Bank mapper two reads keyed by keyBank: a collection of Bank rows and an int.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IBankMapper : IDatenMapper<Bank>
    {
        ObservableCollection<Bank> HoleBankdatenFuer(ServerParameter parameter, int keyBank);

        int HoleHoechsteBankNummerFuerBank(ServerParameter parameter, int keyBank);
    }
}
