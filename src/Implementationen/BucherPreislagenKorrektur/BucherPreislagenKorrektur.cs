/*
 * Sets up BucherBasis for the Swr Preislagen Aktualisieren booking by naming its booking,
 * parameter, result and executor types. It binds a new executor to a given database access and
 * copies KeyAaus and KeyAgru from the booking into the parameters before each run.
 */
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class BucherPreislagenKorrektur :
         Buchungen.BucherBasis<IBuchungSwrPreislagenAktualisieren, IBuchungsparameterSwrPreislagenAktualisieren, BuchungsergebnisSwrPreislagenAktualisieren, AusfuehrerSwrPreislagenAktualisieren>
        , IBucherPreislagenKorrektur
    {
        public BucherPreislagenKorrektur(IBuchungSwrPreislagenAktualisieren buchung)
            : base(buchung)
        {
        }

        public BucherPreislagenKorrektur(IBuchungSwrPreislagenAktualisieren buchung, IBuchungsparameterSwrPreislagenAktualisieren buchungsparameter, AusfuehrerSwrPreislagenAktualisieren spAusfuehrer)
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // Replaces the executor chosen by the constructor with one bound to dbZugriff.
            _SpAusfuehrer = new AusfuehrerSwrPreislagenAktualisieren(dbZugriff);
        }
        
        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object given to the constructor is reused, and only its keys are
            // overwritten.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterSwrPreislagenAktualisieren();
            }

            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
        }
    }
}
