using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="BankService"/>.
    /// </summary>
    public class BankImplementation : ImplementationenBasis<Bank, IBankMapper>, IBankService
    {
        #region Constructors.

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BankImplementation"/>-Klasse.
        /// </summary>
        public BankImplementation() : base(new BankMapper())
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BankImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Bank-Mapper für die Datenbankvorgänge.</param>
        public BankImplementation(IBankMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BankImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">BankMapper für die Datenbankvorgänge.</param>
        public BankImplementation(IBankMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }
        #endregion

        #region Interface:IBankService
        /// <summary>
        /// Liefert alle Bankdaten für einen Kunden. 
        /// </summary>
        public ObservableCollection<Bank> HoleBankdatenFuer(ServerParameter parameter, int keyKund)
        {
            return Mapper.HoleBankdatenFuer(parameter, keyKund);
        }

        public FehlerObjekt SpeichereBanken(ServerParameter parameter, ObservableCollection<Bank> banken, int keyAdre)
        {
            // banken must not be null, or the foreach throws NullReferenceException. Keys are set
            // before saving, so new entries are stored with keyAdre.
            foreach (Bank bank in banken)
            {
                _TrageSchluesselFuerBankEin(bank, keyAdre);
            }

            return SpeichereListe(parameter, banken);
        }

        /// <summary>
        /// Trägt den Bankschlüssel für die Bank ein. 
        /// </summary>
        private void _TrageSchluesselFuerBankEin(Bank bank, int key)
        {
            // Key nur für neue Banken neu erzeugen. 
            if (bank.Status != ElementStatus.Neu)
            {
                return;
            }

            // The passed key replaces whatever bank_key_bank a new entry already carried. Banks
            // with any other status keep their stored key.
            bank.bank_key_bank = key;
        }

        public int HoleNaechsteBankNummer(ServerParameter serverParameter, int bankKeyBank)
        {
            // The next number is one above the highest number the mapper reports for bankKeyBank.
            var hoechste = Mapper.HoleHoechsteBankNummerFuerBank(serverParameter, bankKeyBank );
            return hoechste + 1;
        }
        #endregion Interface:IBankService
    }
}
