/*
 * Declares a check for whether filter criteria include Merkmale or BestellNr.
 */
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace Implementationen.Interfaces
{
    public interface IVerwendeterFilterErmittler
    {
        bool WurdeNachMerkmaleOderBestellNrGefiltert(IList<Filterkriterium> filter);
    }
}
