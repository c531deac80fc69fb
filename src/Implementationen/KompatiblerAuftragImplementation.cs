/*
 * Service for the compatible orders of one supplier; it forwards to its mapper and logs any
 * exception with the user id before rethrowing. The search reads the text as two "@@@"-separated
 * parts for the combined query. Otherwise it loads all compatible orders for the supplier key
 * parsed from the first part.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Basis;
using GlobaleDefinitionen;

namespace Implementationen
{
  public class KompatiblerAuftragImplementation : ImplementationenBasis<KompatiblerAuftrag, IKompatiblerAuftragMapper>,
    IKompatiblerAuftragService
  {
    public KompatiblerAuftragImplementation()
      : this(new KompatiblerAuftragMapper())
    {
    }

    public KompatiblerAuftragImplementation(KompatiblerAuftragMapper mapper)
      : base(mapper)
    {
      Mapper = mapper;
    }

    /// <summary>
    /// Passes the database access on to the mapper; this class keeps no state of its own to
    /// initialise.
    /// </summary>
    public override void InitialisiereImplementation(IDbZugriff dbZugriff)
    {
      Mapper.InitialisiereMapper(dbZugriff);
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<KompatiblerAuftrag> LadeKompatibleAuftraegeFuerEinenLieferanten(
      ServerParameter parameter, int keyLief)
    {
      try
      {
        return Mapper.LadeKompatibleAuftraegeFuerEinenLieferanten(parameter, keyLief);
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId);
        throw;
      }
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<KompatiblerAuftrag> HoleSuchergebnisFuerEinenLieferanten(ServerParameter parameter,
      string suchText, int maximaleAnzahlTreffer)
    {
      try
      {
        // Empty parts are dropped, so "@@@12" gives ["12"] and loads the orders for supplier key
        // 12. An empty text gives no parts, so indexing throws. A non-numeric single part makes
        // Convert.ToInt32 throw. Both cases are logged and rethrown.
        var kriterien = suchText.Split(new[] { "@@@" }, StringSplitOptions.RemoveEmptyEntries);
        if (kriterien.Length == 2)
          return Mapper.HoleSuchergebnisFuerEinenLieferanten(parameter, kriterien[0], kriterien[1], maximaleAnzahlTreffer);
        return Mapper.LadeKompatibleAuftraegeFuerEinenLieferanten(parameter, Convert.ToInt32(kriterien[0]));
      }
      catch (Exception ex)
      {
        LogSchreiber.SchreibeException(ex, parameter.UserId);
        throw;
      }
    }
  }
}
