/*
 * Reads the column definitions of result lists from dbo.ferg, either by list type or by list type
 * plus key. It deletes a set of definitions by marking each one deleted and saving the whole list
 * in one call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Spaltendefinitionen der Ergebnislisten (dbo.ferg).
    /// </summary>
    public class FergMapper : DatenMapperBasis<Ferg>, IFergMapper
    {
        public ObservableCollection<Ferg> HoleFilterErgebnisDefinition(ServerParameter parameter, List<string> listenTyp)
        {
            // SelectIn matches any of the given list types, so several lists' definitions come
            // back in one query.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.SelectIn, "ferg_listentyp", listenTyp));
        }

        public ObservableCollection<Ferg> HoleAlleFuer(ServerParameter parameter, string listenTyp, int keyFerg)
        {
            var filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, "ferg_listentyp", listenTyp);
            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "ferg_key_ferg", keyFerg));
            return HoleAlleFuerFilter(parameter, filter);
        }

        public FehlerObjekt LoescheFilterErgebnisDefinition(ServerParameter parameter, IList<Ferg> spaltenDefinitionen)
        {
            foreach (var definition in spaltenDefinitionen)
            {
                // The status Geloescht tells SpeichereListe to remove the row rather than write
                // it.
                definition.Status = ElementStatus.Geloescht;
            }
            SpeichereListe(parameter, spaltenDefinitionen);
            // The caller learns about errors from the save through the returned FehlerObjekt.
            return AktuelleFehlermeldungen;
        }
    }
}
