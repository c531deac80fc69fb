/*
 * Contract that turns a list of Filterkriterium into a WHERE statement text plus the named
 * parameter values it refers to.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend
{
    public interface IFilterWandler
    {
        string WhereStatement { get; }

        IDictionary<string, object> Parameterliste { get; }

        void Wandle(IList<Filterkriterium> filterkriterien);
    }
}
