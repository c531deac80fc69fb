/*
 * Contract that takes grouping levels and exposes their columns as separate strings for create,
 * result, select and GROUP BY. A settable string holds columns needing special handling, and the
 * select columns are also available as a list.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IGruppierungsebeneWandler
    {
        string FeldlisteFuerCreate { get; }
        string GruppierungsSpaltenFuerErgebnis { get; }
        string GruppierungsSpaltenFuerSelect { get; }
        string GruppierungsSpaltenFuerGroupBy { get; }
        string GruppierungsSpaltenFuerSonderbehandlung { get; set; }

        void SetzeGruppierungsspalten(IList<Auswertungsgruppierungsebene> gruppierungsebenen);
        IList<string> GruppierungsSpaltenFuerSelectListe { get; set; }
    }
}
