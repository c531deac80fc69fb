/*
 * Extends IDatenMapper<Agru> with article operations: a uniqueness check and a next-free search
 * for article numbers, the latter given startindex and laenge; lookups and updates by keyAgru,
 * where AktiviereFuer reports through a FehlerObjekt; and listings of used Warengruppen, limited
 * by anzahlStellen, and of used article numbers.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAgruMapper : IDatenMapper<Agru>
    {
        bool IstDieArtikelnummerEindeutig(ServerParameter serverParameter, string artikelnummer);

        Agru ErmittleNaechstenArtikelFuer(ServerParameter parameter, int keyAgru);

        string ErmittleNaechsteFreieArtikelnummer(ServerParameter serverParameter, string artikelnummer, int startindex, int laenge);

        void SetzeLoeschkennzeichenFuer(ServerParameter parameter, int keyAgru);

        void AktualisiereEditdat(ServerParameter parameter, int keyAgru);

        FehlerObjekt AktiviereFuer(ServerParameter serverParameter, int keyAgru);

        List<string> ErmittleVerwendeteWarengruppen(ServerParameter serverParameter, int anzahlStellen);

        List<string> ErmittleVerwendeteArtikelnummern(ServerParameter serverParameter);
    }
}
