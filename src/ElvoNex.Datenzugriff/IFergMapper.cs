/*
 * Adds Ferg reads by list type, either a list of types or one type plus a key, and a deletion.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFergMapper : IDatenMapper<Ferg>
    {
        ObservableCollection<Ferg> HoleFilterErgebnisDefinition(ServerParameter parameter, List<string> listenTyp);

        ObservableCollection<Ferg> HoleAlleFuer(ServerParameter parameter, string listenTyp, int keyFerg);

        /// <summary>
        /// Returns a FehlerObjekt, whereas the base deletions are void and report errors through
        /// AktuelleFehlermeldungen.
        /// </summary>
        FehlerObjekt LoescheFilterErgebnisDefinition(ServerParameter parameter, IList<Ferg> spaltenDefinitionen);
    }
}
