using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BankMapper : DatenMapperBasis<Bank>, IBankMapper
    {
        public ObservableCollection<Bank> HoleBankdatenFuer(ServerParameter parameter, int keyBank)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Bank>(Filtertyp.Und, Operator.Gleich, x => x.bank_key_bank, keyBank));
        }

        public int HoleHoechtseBankNummerFuerBank(ServerParameter parameter, int keyBank)
        {
            return HoleBankdatenFuer(parameter, keyBank).Select(x => x.bank_nummer).DefaultIfEmpty().Max();
        }
    }
}
