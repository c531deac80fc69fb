/*
 * Runs one booking as a fixed sequence: Buche lets the subclass fill _Buchungsparameter, then runs
 * the preparation hook and the executor. The executor receives the booking's Parameter and the
 * booking parameters. Its result is stored in Buchungsergebnis and then extended by a hook. When
 * the result reports errors, a Buchungsfehler is thrown. The executor comes from
 * SpAusfuehrerFabrik or from the caller, and subclasses may replace it in InitialisiereBucher.
 */
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen.Buchungen
{
    public abstract class BucherBasis <T1, T2, T3, T4> : IBucher
        where T1 : IBuchung
        where T2 : IBuchungsparameter
        where T3 : class, IBuchungsergebnis, new()
        where T4 : ISpAusfuehrer<T2, T3>
    {
        protected T1 _Buchung;
        protected T2 _Buchungsparameter;
        protected ISpAusfuehrer<T2, T3> _SpAusfuehrer;
        public IBuchungsergebnis Buchungsergebnis { get; set; }

        protected BucherBasis(T1 buchung)
        {
            _Buchung = buchung;
            _SpAusfuehrer = new SpAusfuehrerFabrik<T2, T3>().ErzeugeFuer(buchung);
        }

        protected BucherBasis(T1 buchung, T2 buchungsparameter, T4 spAusfuehrer)
        {
            _Buchung = buchung;
            _Buchungsparameter = buchungsparameter;
            _SpAusfuehrer =  spAusfuehrer;
        }

        public abstract void InitialisiereBucher(IDbZugriff dbZugriff);


        public void Buche()
        {
            _ErzeugeBuchungsparameter();
            _Buche();
        }

        protected abstract void _ErzeugeBuchungsparameter();

        protected virtual void _Buche()
        {
            _BereiteAusfuehrungVor();

            _FuehreSpAus();
        }

        protected void _FuehreSpAus()
        {
            Buchungsergebnis = _SpAusfuehrer.Execute(_Buchung.Parameter, _Buchungsparameter);
            _ErweitereBuchungsergebnis();
            if (Buchungsergebnis.Buchungsfehler!=null && Buchungsergebnis.Buchungsfehler.HatFehler())
            {
                _MeldeFehler(Buchungsergebnis.Buchungsfehler);
            }
            // Reached only when no error was thrown, so closing work never runs after a failed
            // booking. Buchungsergebnis is already set when the exception leaves.
            _FuehreAbschlussarbeitenAus();
        }

        private void _MeldeFehler(FehlerObjekt buchungsfehler)
        {
            // The first message becomes the exception text. First() throws
            // InvalidOperationException if HatFehler is true but the message list is empty.
            throw new Buchungsfehler(buchungsfehler.Fehlermeldungen
                .First().Fehlermeldung)
            {
                Fehler = buchungsfehler
            };
        }

        protected virtual void _BereiteAusfuehrungVor()
        {
        }

        protected virtual  void _ErweitereBuchungsergebnis()
        {
           
        }

        protected virtual void _FuehreAbschlussarbeitenAus()
        {
           
        }
    }
}
