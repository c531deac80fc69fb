/*
 * Contract that takes a list of evaluation operations and exposes four field-list strings from it:
 * for fetching, for table creation, for insert and for the result.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public interface IAuswertungsvorgangWandler
    {
        string FeldlisteFuerHolen { get; }
        string FeldlisteFuerCreate { get; }
        string FeldlisteFuerInsert { get; }
        string FeldlisteFuerErgebnis { get; }
        void SetzeFeldlisteDerVorgaenge(IList<IAuswertungsvorgang> vorgangsliste);
    }
}
