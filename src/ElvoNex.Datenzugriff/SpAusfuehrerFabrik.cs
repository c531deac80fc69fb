/*
 * Picks the stored-procedure executor for a booking by comparing the booking's exact runtime type
 * against a fixed series of booking classes, and returns a new executor cast to the requested
 * interface. Each call creates a fresh executor, and no state is kept between calls. Four further
 * methods hand out the branch-transfer and distribution executors directly, one for each choice of
 * with or without transfer account.
 */
using ElvoNex.Datenzugriff.Eigenschaftsaenderung;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Eigenschaftsaenderung;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// T1 and T2 only close the returned executor interface; nothing in this class reads values of
    /// those types.
    /// </summary>
    public class SpAusfuehrerFabrik<T1, T2> where T1 : IBuchungsparameter where T2 : class, IBuchungsergebnis, new()
    {
        /// <summary>
        /// The matching uses GetType() equality, not "is", so a subclass of a listed booking type
        /// falls through to null; a null booking throws NullReferenceException at the first
        /// GetType() call. The casts are checked at runtime, so an executor that does not implement
        /// ISpAusfuehrer with the caller's T1 and T2 throws InvalidCastException.
        /// </summary>
        public ISpAusfuehrer<T1, T2> ErzeugeFuer<T3>(T3 buchung)
        {
            if (buchung.GetType() == typeof (BuchungVerkauf))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerVerkauf();
            }
            if (buchung.GetType() == typeof (BuchungRuecknahme))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerRuecknahme();
            }
            if (buchung.GetType() == typeof (BuchungDispoPlus))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerDispoPlus();
            }
            if (buchung.GetType() == typeof (BuchungDispoMinus))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerDispoMinus();
            }
            if (buchung.GetType() == typeof (BuchungVkAuswertKorrektur))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerUpdateBkorAuswertungsdaten();
            }
            if (buchung.GetType() == typeof (BuchungPreislagenKorrektur))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerSwrPreislagenAktualisieren();
            }
            if (buchung.GetType() == typeof (BuchungSwrErzeugeFedasGg))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerSwrErzeugeFedasGg();
            }
            if (buchung.GetType() == typeof (BuchungAuswahlRuecknahme))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerAuswahlRuecknahme();
            }
            if (buchung.GetType() == typeof (BuchungSwrUpdateBkorBestand))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerSwrUpdateBkorBestand();
            }
            if (buchung.GetType() == typeof (BuchungSwrUpdateBkorDispo))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerSwrUpdateBkorDispo();
            }
            // The same executor class is also returned by
            // ErzeugeSpAusfuehrerFuerFilialverschiebungOhneTransferkonto.
            if (buchung.GetType() == typeof (BuchungFilialverschiebung))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerFilialverschiebung();
            }
            if (buchung.GetType() == typeof (BuchungDispoVerteilung))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerDispoVerteilung();
            }
            if (buchung.GetType() == typeof (BuchungTransfereingang))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerTransfereingang();
            }
            if (buchung.GetType() == typeof (BuchungTransfereingangStorno))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerTransfereingangStorno();
            }
            if (buchung.GetType() == typeof (BuchungEmpfangStornoOhneTransferkonto))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerEmpfangStornoOhneTransferkonto();
            }
            if (buchung.GetType() == typeof (BuchungEmpfangStornoMitTransferkonto))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerEmpfangStornoMitTransferkonto();
            }
            if (buchung.GetType() == typeof (BuchungEmpfangFuerRetoure))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerEmpfangFuerRetoure();
            }
            if (buchung.GetType() == typeof (BuchungDispoEkKonditionen))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerDispoEkKonditionen();
            }
            if (buchung.GetType() == typeof (BuchungWareneingang))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerWareneingang();
            }
            // A Buchungsergebnis instance, not a Buchung subclass, is what selects the executor
            // that deletes old transfers.
            if (buchung.GetType() == typeof (Buchungsergebnis))
            {
                return (ISpAusfuehrer<T1, T2>) new AusfuehrerAlteTransfersLoeschen();
            }

            // Callers get null for any booking type not listed above and must check for it.
            return null;
        }

        /// <summary>
        /// Returns the transfer-outgoing executor, used when a branch transfer goes through a
        /// transfer account.
        /// </summary>
        public IAusfuehrerFilialverschiebung ErzeugeSpAusfuehrerFuerFilialverschiebungUeberTransferkonto()
        {
            return new AusfuehrerTransferausgang();
        }

        public IAusfuehrerFilialverschiebung ErzeugeSpAusfuehrerFuerFilialverschiebungOhneTransferkonto()
        {
            return new AusfuehrerFilialverschiebung();
        }

        /// <summary>
        /// Plain distribution executor; the next method returns the variant that books via a
        /// transfer account.
        /// </summary>
        public IAusfuehrerVerteilung ErzeugeSpAusfuehrerFuerVerteilungOhneTransferkonto()
        {
            return new AusfuehrerVerteilung();
        }

        public IAusfuehrerVerteilung ErzeugeSpAusfuehrerFuerVerteilungMitTransferkonto()
        {
            return new AusfuehrerVerteilungTransfer();
        }
    }
}
