/*
 * Reads the bank rows for a bank key, and the highest bank_nummer stored for that key.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BankMapper : DatenMapperBasis<Bank>, IBankMapper
    {
        public ObservableCollection<Bank> HoleBankdatenFuer(ServerParameter parameter, int keyBank)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Bank>(Filtertyp.Und, Operator.Gleich, x => x.bank_key_bank, keyBank));
        }

        public int HoleHoechsteBankNummerFuerBank(ServerParameter parameter, int keyBank)
        {
            // A caller can add one to this highest number to get the next free one, as AktiMapper
            // does for actions.
            return (int)HoleHoechstenWert(parameter, "bank_nummer", Filterkriterium.FilterkriterienFuer<Bank>(Filtertyp.Und, Operator.Gleich, x => x.bank_key_bank, keyBank));
        }
    }
}
