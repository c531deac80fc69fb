using System.Collections.Generic;

namespace GlobaleDefinitionen.Stammdaten
{
    /// <summary>
    /// Schränkt eine Adresssuche auf die Postleitzahlen ab "von" und bis "bis" ein; ein leerer Wert schränkt nicht ein.
    /// </summary>
    public class PlzSuchfilterAnpasser : IPlzSuchfilterAnpasser
    {
        public void ErstelleFilter(List<Filterkriterium> filter, bool iposNl, string plzVon, string plzBis)
        {
            if (!string.IsNullOrEmpty(plzVon))
            {
                filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.GroesserGleich, "adre_plz", plzVon));
            }
            if (!string.IsNullOrEmpty(plzBis))
            {
                filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.KleinerGleich, "adre_plz", plzBis));
            }
        }
    }
}
