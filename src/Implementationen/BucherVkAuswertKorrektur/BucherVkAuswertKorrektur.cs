/*
 * Sets up BucherBasis for the Update Bkor Auswertungsdaten booking by naming its booking,
 * parameter, result and executor types. It binds a new executor to a given database access and
 * copies KeyAaus, KeyAgru and AbDatum from the booking into the parameters before each run.
 */
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class BucherVkAuswertKorrektur :
        Buchungen.BucherBasis<IBuchungUpdateBkorAuswertungsdaten, IBuchungsparameterUpdateBkorAuswertungsdaten, BuchungsergebnisUpdateBkorAuswertungsdaten, AusfuehrerUpdateBkorAuswertungsdaten>
        , IBucherVkAuswertKorrektur
    {
        public BucherVkAuswertKorrektur(IBuchungUpdateBkorAuswertungsdaten buchung)
            : base(buchung)
        {
            
        }

        public BucherVkAuswertKorrektur(IBuchungUpdateBkorAuswertungsdaten buchung, IBuchungsparameterUpdateBkorAuswertungsdaten buchungsparameter, AusfuehrerUpdateBkorAuswertungsdaten spAusfuehrer) 
            : base(buchung, buchungsparameter, spAusfuehrer)
        {
        }

        public override void InitialisiereBucher(IDbZugriff dbZugriff)
        {
            // Replaces the executor chosen by the constructor with one bound to dbZugriff.
            _SpAusfuehrer = new AusfuehrerUpdateBkorAuswertungsdaten(dbZugriff);
        }

        protected override void _ErzeugeBuchungsparameter()
        {
            // A parameter object given to the constructor is reused, and only the copied fields
            // are overwritten.
            if (_Buchungsparameter == null)
            {
                _Buchungsparameter = new BuchungsparameterUpdateBkorAuswertungsdaten();
            }

            _Buchungsparameter.KeyAaus = _Buchung.KeyAaus;
            _Buchungsparameter.KeyAgru = _Buchung.KeyAgru;
            _Buchungsparameter.AbDatum = _Buchung.AbDatum;


        }
    }
}
