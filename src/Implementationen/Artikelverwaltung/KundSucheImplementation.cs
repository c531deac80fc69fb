/*
 * Customer search service that post-processes mapper results: a customer with both a postal
 * address and a PO box gets an extra row flagged as a PO box address, and the list comes back
 * sorted by adre_name2. The single-criterion search also narrows several hits to the one whose
 * customer number equals a numeric search text. The multi-criterion search rewrites filter field
 * names through FilterEncWandler when the database encryption option is set. The all-addresses and
 * multi-criterion searches call _ErstelleBenoetigtenMapper before they use Mapper.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
  /// <summary>
  /// Hier nur Implementation fuer Kunden, um Fehler in die Spur zu bekommen.
  /// Wird eine gelöst, werden alle evtl anderen Implementationen des Interfeaces leicht identifizierbar zusammengefasst.
  /// </summary>
  public class KundSucheImplementation : ImplementationenBasis<KundSuche, IKundSucheMapper>, IKundSucheService
  {
    private readonly IObjektKopierer _ObjektKopierer;

    /// <summary>
    /// Gives the base a null mapper and assigns DatenMapperFabrik.Erzeuge to _Erzeuge instead.
    /// </summary>
    public KundSucheImplementation()
      : this(null)
    {
      _ObjektKopierer = new ObjektKopierer();
      _Erzeuge = DatenMapperFabrik.Erzeuge<IKundSucheMapper>;
    }

    public KundSucheImplementation(IKundSucheMapper mapper) :
      base(mapper)
    {
      _ObjektKopierer = new ObjektKopierer();
    }

    public KundSucheImplementation(IKundSucheMapper mapper, IDbSessionFactory sessionFactory,
                                        IObjektKopierer objektKopierer) :
      base(mapper, sessionFactory)
    {
      _ObjektKopierer = objektKopierer;
    }

    #region  IKundSucheService Member

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<KundSuche> HoleSuchergebnisAlleAdressen(ServerParameter parameter, string suchText,
                                                                                int maximaleAnzahlTreffer)
    {
      _ErstelleBenoetigtenMapper(parameter);
      // Invoked on the mapper before the search call. Unlike HoleSuchergebnis, no customer-number
      // narrowing is done on this path.
      Mapper.SucheKundenMitAllenAdressen();

      var ergebnis = Mapper.HoleSuchergebnis(parameter, suchText, maximaleAnzahlTreffer);

      var zeilenFuerPostfachadressen = _ErzeugeZeilenFuerPostfachAdressen(ergebnis);
      return zeilenFuerPostfachadressen;
    }

    public override ObservableCollection<KundSuche> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
    {
      var kunden = base.HoleSuchergebnis(parameter, suchText, maximaleAnzahlTreffer);
      // Narrowing happens only when there is more than one hit and the text parses as a positive
      // integer. E.g. "1234" with hits 1234 and 12345 keeps only 1234. Text like "abc", or a
      // number with no exact match, leaves the list unchanged.
      if (kunden != null && kunden.Count > 1)
      {
        var kundenNummer = 0;
        int.TryParse(suchText, out kundenNummer);
        if (kundenNummer > 0)
        {
          var kunde = kunden.FirstOrDefault(x => x.kund_kund == kundenNummer);
          if (kunde != null)
          {
            kunden.Clear();
            kunden.Add(kunde);
          }
        }
      }
      var zeilenFuerPostfachadressen = _ErzeugeZeilenFuerPostfachAdressen(kunden);

      return zeilenFuerPostfachadressen;
    }

    private ObservableCollection<KundSuche> _ErzeugeZeilenFuerPostfachAdressen(ObservableCollection<KundSuche> liste)
    {
      var postfachAdressen = new ObservableCollection<KundSuche>();

      // A row with a PO box but no street, city or postcode is itself flagged as a PO box row. A
      // row that also has a postal address is collected so that a flagged copy can be added. The
      // copies are added in a second loop because adding to liste while enumerating it would
      // throw.
      foreach (var zeile in liste.Where(x => !string.IsNullOrEmpty(x.adre_pofa)))
      {
        if (string.IsNullOrEmpty(zeile.adre_strasse) && string.IsNullOrEmpty(zeile.adre_ort) &&
            string.IsNullOrEmpty(zeile.adre_plz))
        {
          zeile.istPostfachAdresse = true;
        }
        else
        {
          postfachAdressen.Add(zeile);
        }
      }

      foreach (var postfachAdresse in postfachAdressen)
      {
        // Each copy is flagged and appended to the input list, so that customer appears once with
        // the street address and once as a PO box.
        var zeile = _ObjektKopierer.KopiereObjekt(postfachAdresse);
        zeile.istPostfachAdresse = true;
        liste.Add(zeile);
      }

      // Returns a new collection sorted by adre_name2. The input list itself has already been
      // extended with the copies.
      return new ObservableCollection<KundSuche>(liste.OrderBy(x => x.adre_name2));
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<KundSuche> HoleSuchergebnisMitMehrerenKriterien(ServerParameter serverParameter,
                                                                                        List<Filterkriterium> filterkriterien,
                                                                                        int maximaleAnzahlTreffer,
                                                                                        bool hatAnsprechpartner)
    {
      var optiImplementation = new OptiImplementation();

      // The SpKryDBenc option defaults to false. When it is set, each filter's Tabellenfeld is
      // replaced in place, with adre_plz using its own conversion, so the caller's filter objects
      // are changed.
      var dbIstVerschluesselt = optiImplementation.HoleBoolWertMitDefault(serverParameter, OptiZahl.SpKryDBenc, false);

      if (dbIstVerschluesselt)
      {
        foreach (var filterKriterium in filterkriterien)
        {
          if (filterKriterium.Tabellenfeld == "adre_plz")
            filterKriterium.Tabellenfeld = FilterEncWandler.WandleFilterAdrePlzKundSuch(filterKriterium.Tabellenfeld);
          else
          filterKriterium.Tabellenfeld = FilterEncWandler.WandleFilter(filterKriterium.Tabellenfeld);
        }
      }

      _ErstelleBenoetigtenMapper(serverParameter);
      var kunden= Mapper.HoleKundenFuerFilter(serverParameter, filterkriterien, maximaleAnzahlTreffer,
                                             hatAnsprechpartner);
      return kunden;
    }

    #endregion
  }
}
