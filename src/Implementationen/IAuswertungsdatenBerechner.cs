/*
 * Computes derived figures for Auswertungsdaten. It fills calculated values for a process type,
 * derives a target calculation from purchase and sales prices, builds differences and deviations
 * against comparison data, and rounds.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IAuswertungsdatenBerechner
    {
        /// <summary>
        /// One overload takes an int kind of key-figure calculation that defaults to 0; the other
        /// takes IAuswertungsOptionen.
        /// </summary>
        void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, int berechnungsArtDerKennzahlen = 0);

        void SetzeBerechneteWerteIn(Auswertungsdaten auswertungsdaten, AuswertungsvorgangTyp vorgang, IAuswertungsOptionen auswertungsOptionen);

        decimal BerechneSollKalkulationAnhandMwst(decimal ekNetto, decimal ekBrutto, decimal vkBrutto, decimal mwst, IAuswertungsOptionen auswertungsOptionen);

        /// <summary>
        /// The net or gross choice comes either from the options or from two explicit flags.
        /// </summary>
        decimal BerechneSollKalkulation(decimal ekNetto, decimal ekBrutto, decimal vkBrutto, decimal vkNetto, IAuswertungsOptionen auswertungsOptionen);

        decimal BerechneSollKalkulation(decimal ekNetto, decimal ekBrutto, decimal vkBrutto, decimal vkNetto, bool nettoVkNutzen, bool nettoEkNutzen);

        Auswertungsdaten BerechneDifferenzen(Auswertungsdaten daten, Auswertungsdaten vergleichsDaten);

        int ErmittleAbweichung(int daten, int vergleichsDaten);

        decimal ErmittleAbweichung(decimal daten, decimal vergleichsDaten);

        void RundeAuswertungsdaten(Auswertungsdaten auswertungsdaten);
    }
}
