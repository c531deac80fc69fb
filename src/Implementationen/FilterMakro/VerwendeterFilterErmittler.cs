/*
 * Decides whether a filter set uses only Merkmal or order number criteria, judging by the prefixes
 * of the table field names. A single criterion carrying a nested FilterListe counts only if every
 * nested field starts with "aaus". Otherwise every top-level field must start with "agru" or
 * "abes", and any criterion without a field makes the answer false.
 */
using System;
using System.Linq;
using Implementationen.Interfaces;
using GlobaleDefinitionen;
using System.Collections.Generic;


namespace Implementationen
{
  public class VerwendeterFilterErmittler : IVerwendeterFilterErmittler
  {
    public Boolean WurdeNachMerkmaleOderBestellNrGefiltert(IList<Filterkriterium> filter)
    {
      // Null or empty input returns false.
      if (filter == null || !filter.Any())
      {
        return false;
      }

      if (_WurdeNurEinFilterMitFilterListeAktiviert(filter))
      {
        return _WurdeAusschliesslichBestellNrAusgewaehlt(filter);
      }

      return _WurdenAusschliesslichMerkmaleFilterAktiviert(filter);
    }

    private bool _WurdeNurEinFilterMitFilterListeAktiviert(IList<Filterkriterium> filter)
    {
      // Two criteria always go to the top-level check, even if they carry nested lists.
      return filter.Count.Equals(1) && filter[0].FilterListe != null;
    }

    private bool _WurdeAusschliesslichBestellNrAusgewaehlt(IList<Filterkriterium> filter)
    {
      // An empty nested list yields true, because All holds on no elements.
      bool alleFilterGehoerenZuBestellNr = filter[0].FilterListe.All(y => y.Tabellenfeld.StartsWith("aaus"));
      
      return alleFilterGehoerenZuBestellNr;
    }

    private bool _WurdenAusschliesslichMerkmaleFilterAktiviert(IList<Filterkriterium> filter)
    {
      // Checking for null fields first keeps the StartsWith calls below from running on a null
      // field.
      var wurdenAlteFiltereAusgewaehlt = filter.Any(x => x.Tabellenfeld == null);

      if (wurdenAlteFiltereAusgewaehlt)
      {
        return false;
      }

      bool alleFilterGehoerenZuMerkmalen = filter.All(f => f.Tabellenfeld.StartsWith("agru") || f.Tabellenfeld.StartsWith("abes"));

      return alleFilterGehoerenZuMerkmalen;
    }
  }
}
