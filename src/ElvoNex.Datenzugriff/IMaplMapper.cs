/*
 * Extends the Mapl mapper contract with three list reads. One selects by keyAgru and keyAaus. One
 * takes a context, a column definition and a list of keyAgru values. One takes a list of filter
 * criteria.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMaplMapper : IDatenMapper<Mapl>
    {
        IList<Mapl> HoleAlleMaplAktivUndNichtAktiv(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        IList<Mapl> HoleAktiveMarktplaetzeFuerDieArtikel(ServerParameter parameter, string kontext, string spaltenDefinition, IList<int> keyAgruListe);

        IList<Mapl> HoleAlleAktiveMaplsFuerFilter(ServerParameter serverParameter, List<Filterkriterium> filterkriterium);
    }
}
