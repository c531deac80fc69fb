/*
 * Join helper: after Initialisiere, joined tables are registered and columns joined for grouping
 * levels against a field list. The adjusted field list and join text are then read back.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface ISqlJoinErzeuger
    {
        IList<Auswertungsgruppierungsebene> Planebenen { get; set; }

        void Initialisiere();

        void TrageGejointeTabellenEin(IList<string> joinTabellen);

        void JoineSpaltenFuer(
            IList<Auswertungsgruppierungsebene> gruppierungsebenen,
            string feldliste);

        string LiesFeldliste();

        string LiesJoinStatement();
    }
}
