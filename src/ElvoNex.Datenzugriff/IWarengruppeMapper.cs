using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Export der Warengruppen (dbo.wgru) in eine Datei.
    /// </summary>
    public interface IWarengruppeMapper
    {
        void ErmittelUndSchreibeDaten(ServerParameter parameter, IList<Filterkriterium> filterkriterien, string datei);
    }
}
