using ElvoNex.Datenzugriff.Eigenschaftsaenderung;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;
using GlobaleDefinitionen.Eigenschaftsaenderung;

namespace ElvoNex.Datenzugriff
{
    public class SpAusfuehrerFabrik<T1, T2> where T1 : IBuchungsparameter where T2 : class, IBuchungsergebnis, new()
    {
        public ISpAusfuehrer<T1, T2> ErzeugeFuer<T3>(T3 buchung)
        {
            if (buchung.GetType() == typeof (BuchungVerkauf))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerVerkauf();
            }
            if (buchung.GetType() == typeof (BuchungRuecknahme))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerRuecknahme();
            }
            if (buchung.GetType() == typeof (BuchungDispoPlus))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerDispoPlus();
            }
            if (buchung.GetType() == typeof (BuchungDispoMinus))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerDispoMinus();
            }
            if (buchung.GetType() == typeof (BuchungVkAuswertKorrektur))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerUpdateBkorAuswertungsdaten();
            }
            if (buchung.GetType() == typeof (BuchungPreislagenKorrektur))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerSwrPreislagenAktualisieren();
            }
            if (buchung.GetType() == typeof (BuchungSwrErzeugeFedasGg))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerSwrErzeugeFedasGg();
            }
            if (buchung.GetType() == typeof (BuchungAuswahlRuecknahme))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerAuswahlRuecknahme();
            }
            if (buchung.GetType() == typeof (BuchungSwrUpdateBkorBestand))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerSwrUpdateBkorBestand();
            }
            if (buchung.GetType() == typeof (BuchungSwrUpdateBkorDispo))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerSwrUpdateBkorDispo();
            }
            if (buchung.GetType() == typeof (BuchungFilialverschiebung))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerFilialverschiebung();
            }
            if (buchung.GetType() == typeof (BuchungDispoVerteilung))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerDispoVerteilung();
            }
            if (buchung.GetType() == typeof (BuchungTransfereingang))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerTransfereingang();
            }
            if (buchung.GetType() == typeof (BuchungTransfereingangStorno))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerTransfereingangStorno();
            }
            if (buchung.GetType() == typeof (BuchungEmpfangStornoOhneTransferkonto))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerEmpfangStornoOhneTransferkonto();
            }
            if (buchung.GetType() == typeof (BuchungEmpfangStornoMitTransferkonto))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerEmpfangStornoMitTransferkonto();
            }
            if (buchung.GetType() == typeof (BuchungEmpfangFuerRetoure))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerEmpfangFuerRetoure();
            }
            if (buchung.GetType() == typeof (BuchungDispoEkKonditionen))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerDispoEkKonditionen();
            }
            if (buchung.GetType() == typeof (BuchungWareneingang))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerWareneingang();
            }
            if (buchung.GetType() == typeof (Buchungsergebnis))
            {
                return (ISpAusfuehrer<T1, T2>) (object) new AusfuehrerAlteTransfersLoeschen();
            }

            return null;
        }

        public IAusfuehrerFilialverschiebung ErzeugeSpAusfuehrerFuerFilialverschiebungUeberTransferkonto()
        {
            return new AusfuehrerTransferausgang();
        }

        public IAusfuehrerFilialverschiebung ErzeugeSpAusfuehrerFuerFilialverschiebungOhneTransferkonto()
        {
            return new AusfuehrerFilialverschiebung();
        }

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
