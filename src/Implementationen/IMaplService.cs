/*
 * Mapl service contract with three IList reads: all entries, active and inactive, for a keyAgru
 * and a byte keyAaus; active entries for a kontext, a spaltenDefinition and a list of keyAgru; and
 * active entries for a filter list.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMaplService : IImplementation<Mapl>
    {
        [OperationContract]
        IList<Mapl> HoleAlleMaplAktivUndNichtAktiv(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        [OperationContract]
        IList<Mapl> HoleAktiveMarktplaetzeFuerDieArtikel(ServerParameter parameter, string kontext, string spaltenDefinition, IList<int> keyAgruListe);

        [OperationContract]
        IList<Mapl> HoleAlleAktiveMaplsFuerFilter(ServerParameter serverParameter, List<Filterkriterium> filterkriterium);
    }
}
