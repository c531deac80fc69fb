using System;

namespace GlobaleDefinitionen.GlobaleDefinitionen
{
    /// <summary>
    /// Ordnet ein Gruppierkriterium der KER seiner Gruppierungsebene zu: der gleichnamigen, Saison der Saison des
    /// Artikels, Artikel dem Artikel; ein Kriterium ohne Ebene ist nicht belegt.
    /// </summary>
    public class KerGruppierDictionary
    {
        public GruppierungsebeneTyp Ermittle(int keyGruppierung, int? gruppierungSchluessel)
        {
            switch ((KerGruppierkriterienEnum)keyGruppierung)
            {
                case KerGruppierkriterienEnum.Saison:
                    return GruppierungsebeneTyp.SaisonAgru;
                case KerGruppierkriterienEnum.Artikel:
                    return GruppierungsebeneTyp.Agru;
            }
            return Enum.IsDefined(typeof(KerGruppierkriterienEnum), keyGruppierung)
                && Enum.TryParse(((KerGruppierkriterienEnum)keyGruppierung).ToString(), out GruppierungsebeneTyp typ)
                ? typ
                : GruppierungsebeneTyp.NichtBelegt;
        }
    }
}
