/*
 * Article search service whose public methods check their input, split an optional supplier
 * criterion off the search text and pass it to the mapper query for the chosen field, such as
 * article number, order number, model, ident, remark or Selviro number. The article-number search
 * also merges in hits from the injected barcode service and drops duplicates by article/variant
 * key pair. It adjusts size data in the quick-entry case, where exactly one hit is requested, and
 * caps the merged list at the hit limit. Every public method logs exceptions with the caller's
 * user id. The article-number search then returns an empty list; all others rethrow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
  public class ArtikelSucheImplementation : ImplementationenBasis<ArtikelSuche, IArtikelSucheMapper>, IArtikelSucheService
  {
    /// <summary>
    /// Barcode lookup used only by HoleSuchergebnisViaArtikelnummer. Only the constructor taking a
    /// mapper and a barcode service lets a caller supply it; the other two create a new
    /// BarcodeSucheImplementation.
    /// </summary>
    private readonly IBarcodeSucheService _BarcodeSucheImplementation;

    public ArtikelSucheImplementation()
      : this(new ArtikelSucheMapper(), new BarcodeSucheImplementation())
    {
    }

    public ArtikelSucheImplementation(IArtikelSucheMapper mapper, IBarcodeSucheService barcodeSucheImplementation)
      : base(mapper)
    {
      this._BarcodeSucheImplementation = barcodeSucheImplementation;
    }

    public ArtikelSucheImplementation(IArtikelSucheMapper mapper, IDbSessionFactory sessionFactory) :
      base(mapper, sessionFactory)
    {
      this._BarcodeSucheImplementation = new BarcodeSucheImplementation();
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisAlleArtikel(ServerParameter parameter, string suchText,
                                                                                  int maximaleAnzahlTreffer)
    {
      try
      {
        // Validation runs inside the try, so an invalid argument is logged with the user id before
        // it reaches the caller.
        _PruefeParameter(parameter, suchText, maximaleAnzahlTreffer);
        return Mapper.HoleSuchergebnis(parameter, suchText, maximaleAnzahlTreffer);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId);
        throw;
      }
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaArtikelnummer(ServerParameter parameter, string filter, string suchText, int maximaleAnzahlTreffer)
    {
      try
      {
        _PruefeParameter(parameter, suchText, maximaleAnzahlTreffer);      

        // A text of the form "<value>@@@<supplier>" splits into two parts and selects the
        // supplier-restricted query; e.g. "4711@@@12" becomes ["4711","12"]. Text without the
        // separator gives one part. Three or more parts fall through to the unrestricted search,
        // which uses only the first part.
        var kriterien = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);

        if (kriterien.Length == 2)
          return Mapper.HoleSuchergebnisViaArtikelnummerUndLieferant(parameter, kriterien[0], kriterien[1], maximaleAnzahlTreffer);

           
        ObservableCollection<ArtikelSuche> artikelListe = Mapper.HoleSuchergebnis(parameter, kriterien[0], maximaleAnzahlTreffer, filter);
        // The barcode service gets the whole search text, not kriterien[0], so in the
        // three-or-more-part case it still sees the separators.
        IList<ArtikelSuche> artikelUeberBarcode = _BarcodeSucheImplementation.HoleSuchergebnis(parameter, suchText);

        // Quick entry (limit 1): if the mapper found exactly one hit and it has no size, only that
        // hit is returned, with its size fields reset, and the barcode hits are ignored.
        if (_WurdeUeberDieSchnellErfassungArtikelOhneGroesseGefunden(maximaleAnzahlTreffer, artikelListe))
          return new ObservableCollection<ArtikelSuche> {_ErstelleEinzelnenArtikelOhneGroesse(artikelListe)};

        // Quick entry with more than one barcode hit: only the first barcode hit is returned, with
        // its size cleared and its article number handled by _EntferneGroesseUndArtikelNummer.
        if (_WurdenUeberDieSchnellErfassungBarcodeMehrfachGefunden(maximaleAnzahlTreffer, artikelUeberBarcode))
          return new ObservableCollection<ArtikelSuche> { _EntferneGroesseUndArtikelNummer(artikelUeberBarcode) };

        // A barcode hit whose key pair occurs more than once among the barcode hits loses its
        // size. It is added only if no entry with the same pair is already in the list. Example:
        // barcode hits (5,1),(5,1) and a mapper hit (5,1) leave the list as it is, but both
        // barcode objects get their size cleared.
        foreach (var artikel in artikelUeberBarcode)
        {
          if (_HatDerArtikelDoppelteBarcodes(artikelUeberBarcode, artikel))
          {
            _EntferneGroesse(artikel);
          }
          if (!artikelListe.Any(x => x.agru_key_agru == artikel.agru_key_agru && x.aaus_key_aaus == artikel.aaus_key_aaus))
            artikelListe.Add(artikel);
        }
        
        // Merging can push the list past the limit. E.g. with limit 10 and 12 entries, the first
        // 10 are returned, mapper hits first and then the added barcode hits.
        if (artikelListe.Count > maximaleAnzahlTreffer)
          return new ObservableCollection<ArtikelSuche>(artikelListe.Take(maximaleAnzahlTreffer));

       
        return artikelListe;
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId);
        // Because of this return, a caller cannot tell a failed search from one with no hits.
        return new ObservableCollection<ArtikelSuche>();
      }

    }

    /// <summary>
    /// Takes the first barcode hit with its size removed. It also blanks that hit's article number
    /// when IstBarcodeBeiMehrerenArtikelnVergeben returns true. The caller only reaches here with
    /// more than one hit, so First() has an element.
    /// </summary>
    private ArtikelSuche _EntferneGroesseUndArtikelNummer(IList<ArtikelSuche> artikelUeberBarcode)
    {
      var erster = _ErstelleEinzelnenArtikelOhneGroesse(artikelUeberBarcode);
      if (IstBarcodeBeiMehrerenArtikelnVergeben(artikelUeberBarcode))
      {
        erster.agru_anr = string.Empty;
      }

      return erster;
    }

    /// <summary>
    /// True when no key pair repeats: the count of all pairs equals the count of distinct pairs,
    /// because anonymous types compare by value. Example: (5,1),(6,1) gives 2 == 2, true;
    /// (5,1),(5,1) gives 2 against 1, false.
    /// </summary>
    private bool IstBarcodeBeiMehrerenArtikelnVergeben(IList<ArtikelSuche> artikelUeberBarcode)
    {
      return artikelUeberBarcode.Select(x => new {x.agru_key_agru, x.aaus_key_aaus}).Count() ==
             artikelUeberBarcode.Select(x => new { x.agru_key_agru, x.aaus_key_aaus }).Distinct().Count();
    }

    /// <summary>
    /// A null or empty list returns false before indexing. Otherwise the limit must be exactly 1,
    /// there must be exactly one hit, and its grps_groesse must be null or empty.
    /// </summary>
    private bool _WurdeUeberDieSchnellErfassungArtikelOhneGroesseGefunden(int maximaleAnzahlTreffer, ObservableCollection<ArtikelSuche> artikelListe)
    {
      if (artikelListe == null || !artikelListe.Any())
        return false;
      return maximaleAnzahlTreffer == 1 && artikelListe.Count == 1 && string.IsNullOrEmpty(artikelListe[0].grps_groesse);
    }

    private bool _WurdenUeberDieSchnellErfassungBarcodeMehrfachGefunden(int maximaleAnzahlTreffer,
                                                                        ICollection<ArtikelSuche> artikelUeberBarcode)
    {
      return _WirdSchnellErfassungAusgefuehrt(maximaleAnzahlTreffer) && _IstBarcodeMehrfachVergeben(artikelUeberBarcode);
    }

    private bool _WirdSchnellErfassungAusgefuehrt(int maximaleAnzahlTreffer)
    {
      return maximaleAnzahlTreffer == 1;
    }

    private bool _IstBarcodeMehrfachVergeben(ICollection<ArtikelSuche> artikelUeberBarcode)
    {
      return artikelUeberBarcode.Count > 1;
    }

    /// <summary>
    /// The article itself is counted, so a result above 1 means at least one other barcode hit has
    /// the same key pair.
    /// </summary>
    private bool _HatDerArtikelDoppelteBarcodes(IEnumerable<ArtikelSuche> artikelUeberBarcode, ArtikelSuche artikel)
    {
      return artikelUeberBarcode.Count(x => x.agru_key_agru == artikel.agru_key_agru && x.aaus_key_aaus == artikel.aaus_key_aaus) > 1;
    }

    /// <summary>
    /// Needs a non-empty sequence, since First() throws on an empty one. The returned element is
    /// the one whose size was cleared.
    /// </summary>
    private ArtikelSuche _ErstelleEinzelnenArtikelOhneGroesse(IEnumerable<ArtikelSuche> artikelListe)
    {
      var erster = artikelListe.First();
      _EntferneGroesse(erster);
      return erster;
    }

    /// <summary>
    /// Clears the size text and sets grps_pos_ref to 255. The merge loop and both quick-entry paths
    /// use this to show an entry without a size.
    /// </summary>
    private void _EntferneGroesse(ArtikelSuche artikel)
    {
      artikel.grps_groesse = string.Empty;
      artikel.grps_pos_ref = 255;
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter parameter, string suchText,
                                                                                       int maximaleAnzahlTreffer)
    {
      try
      {
        _PruefeParameter(parameter, suchText, maximaleAnzahlTreffer);

        // Same "@@@" rule as the article-number search: exactly two parts select the supplier
        // variant, and any other count searches by the first part only.
        var kriterien = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);

        if (kriterien.Length == 2)
          return Mapper.HoleSuchergebnisViaBestellnummerUndLieferant(parameter, kriterien[0], kriterien[1],
                                                                     maximaleAnzahlTreffer);
        return Mapper.HoleSuchergebnisViaBestellnummer(parameter, kriterien[0], maximaleAnzahlTreffer);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId);
        throw;
      }
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModell(ServerParameter serverParameter, string suchText,
                                                                                 int maximaleAnzahlTreffer)
    {
      try
      {
       
        _PruefeParameter(serverParameter, suchText, maximaleAnzahlTreffer);

        var kriterien = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);

        if (kriterien.Length == 2)
          return
            Mapper.HoleSuchergebnisViaModellUndLieferant(serverParameter, kriterien[0], kriterien[1],
                                                         maximaleAnzahlTreffer);
        return Mapper.HoleSuchergebnisViaModell(serverParameter, kriterien[0], maximaleAnzahlTreffer);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, serverParameter.UserId);
        throw;
      }
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdent(ServerParameter serverParameter, string suchText,
                                                                                int maximaleAnzahlTreffer)
    {
      try
      {
      
        _PruefeParameter(serverParameter, suchText, maximaleAnzahlTreffer);

        var kriterien = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);

        if (kriterien.Length == 2)
          return Mapper.HoleSuchergebnisViaIdentUndLieferant(serverParameter, kriterien[0], kriterien[1],
                                                             maximaleAnzahlTreffer);
        return Mapper.HoleSuchergebnisViaIdent(serverParameter, kriterien[0], maximaleAnzahlTreffer);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, serverParameter.UserId);
        throw;
      }
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkung(ServerParameter serverParameter, string suchText,
                                                                                   int maximaleAnzahlTreffer)
    {
      try
      {
        
        _PruefeParameter(serverParameter, suchText, maximaleAnzahlTreffer);


        var kriterien = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);

        if (kriterien.Length == 2)
          return Mapper.HoleSuchergebnisViaBemerkungUndLieferant(serverParameter, kriterien[0], kriterien[1],
                                                                 maximaleAnzahlTreffer);
        return Mapper.HoleSuchergebnisViaBemerkung(serverParameter, kriterien[0], maximaleAnzahlTreffer);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, serverParameter.UserId);
        throw;
      }
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisFuerSelviro(ServerParameter parameter, string anr, string selviroAnr,
      string herstellerAnr, int keyLief, int? maximaleAnzahlTreffer)
    {
      try
      {
        // The only public search here that skips _PruefeParameter; the nullable limit goes
        // straight to the mapper.
        return Mapper.HoleSuchergebnisFuerSelviro(parameter, anr, selviroAnr, herstellerAnr, keyLief, maximaleAnzahlTreffer);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId);
        throw;
      }
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<ArtikelSuche> HoleSuchergebnisViaSelviroAnr(ServerParameter parameter, string suchText,
                                                                                   int maximaleAnzahlTreffer)
    {
      try
      {
        
        _PruefeParameter(parameter, suchText, maximaleAnzahlTreffer);


        var kriterien = suchText.Split(new[] { "@@@" }, StringSplitOptions.None);

        if (kriterien.Length == 2)
          return Mapper.HoleSuchergebnisViaSelviroAnrUndLieferant(parameter, kriterien[0], kriterien[1], maximaleAnzahlTreffer);
        return Mapper.HoleSuchergebnisViaSelviroAnr(parameter, kriterien[0], maximaleAnzahlTreffer);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId);
        throw;
      }
    }

    /// <summary>
    /// Shared precondition for the text searches: parameters and search text must not be null, and
    /// the limit must be at least 1. An empty search text passes.
    /// </summary>
    private void _PruefeParameter(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer)
    {
      if (serverParameter == null)
        throw new ArgumentNullException("serverParameter");
      if (suchText == null)
        throw new ArgumentNullException("suchText");
      if (maximaleAnzahlTreffer < 1)
        throw new ArgumentException("maximaleAnzahlTreffer");
    }
  }
}
