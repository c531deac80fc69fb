/*
 * Serves Ferg column and list definitions. Reads and deletes go straight to the mapper, saving
 * runs the mapper inside a database transaction, and list definitions come from a separate
 * definitions resolver. Every operation logs an exception with the caller's user id, or an empty
 * string when the parameter is null. Reads and deletes then rethrow, while saving and the
 * list-definition lookup turn the failure into a return value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
  public class FergImplementation : ImplementationenBasis<Ferg, IFergMapper>, IFergService
  {
    #region Fields

    /// <summary>
    /// Set by every constructor and used only by HoleListenDefinitionen; the parameterless
    /// constructor creates a DefinitionenErmittler itself.
    /// </summary>
    private readonly IDefinitionenErmittler _DefinitionenErmittler;

    #endregion

    public FergImplementation()
      : base(new FergMapper())
    {
      _DefinitionenErmittler = new DefinitionenErmittler();
    }

    /// <summary>
    /// Combines an injected resolver with a freshly built FergMapper.
    /// </summary>
    public FergImplementation(IDefinitionenErmittler definitionenErmittler)
      : base(new FergMapper())
    {
      _DefinitionenErmittler = definitionenErmittler;
    }

    public FergImplementation(IDefinitionenErmittler definitionenErmittler, IFergMapper mapper)
      : base(mapper)
    {
      _DefinitionenErmittler = definitionenErmittler;
    }

    /// <summary>
    /// Passes the session factory through to the base together with the mapper.
    /// </summary>
    public FergImplementation(IDefinitionenErmittler definitionenErmittler, IFergMapper mapper,
                              IDbSessionFactory sessionFactory)
      : base(mapper, sessionFactory)
    {
      _DefinitionenErmittler = definitionenErmittler;
    }

    #region IFergInterface Members

    #region IFergInterface_SpaltenTypen Members

    [OperationBehaviorAttribute(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<Ferg> HoleSpaltenDefinitionen(ServerParameter parameter, List<string> listenTyp)
    {
      // Delegates to the mapper's filter result definition query, handing the list types over
      // unchanged.
      try { return Mapper.HoleFilterErgebnisDefinition(parameter, listenTyp); }
      catch (Exception e)
      {
        // The user id is read only when parameter is not null, so a null parameter is still
        // logged. The bare throw keeps the original exception and stack for the caller.
        LogSchreiber.SchreibeException(e, (parameter == null) ? string.Empty : parameter.UserId, "IPOS");
        throw;
      }
    }

    #endregion

    #region IFergInterface_KategorieTypen Members

    [OperationBehaviorAttribute(Impersonation = ImpersonationOption.Allowed)]
    public ObservableCollection<Ferg> HoleAlleFuer(ServerParameter parameter, string listenTyp, int keyFerg)
    {
      try { return Mapper.HoleAlleFuer(parameter, listenTyp, keyFerg); }
      catch (Exception e)
      {
        LogSchreiber.SchreibeException(e, (parameter == null) ? string.Empty : parameter.UserId, "IPOS");
        throw;
      }
    }

    [OperationBehaviorAttribute(Impersonation = ImpersonationOption.Allowed)]
    public FehlerObjekt LoescheSpaltenDefinitionen(ServerParameter parameter, IList<Ferg> spaltenDefinitionen)
    {
      try
      {
        // The mapper's FehlerObjekt is returned as is; errors reported this way are not logged
        // here, only thrown exceptions are.
        return
          Mapper.LoescheFilterErgebnisDefinition(parameter,
                                                 spaltenDefinitionen);
      }
      catch (Exception e)
      {
        LogSchreiber.SchreibeException(e, (parameter == null) ? string.Empty : parameter.UserId, "IPOS");
        throw;
      }
    }

    [OperationBehaviorAttribute(Impersonation = ImpersonationOption.Allowed)]
    public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Ferg> liste)
    {
      try
      {
        // Running _SpeichereListe through FuehreInTransaktionAus means the mapper initialisation,
        // the save and the message collection all use the same IDbZugriff from that transaction.
        return DbSession.FuehreInTransaktionAus(dbZugriff => _SpeichereListe(parameter, liste, dbZugriff));
      }
      catch (Exception e)
      {
        // Any failure is logged and then reported as FehlerNummer.ObjektBereitsInBenutzung,
        // whatever the real cause, instead of being rethrown.
        LogSchreiber.SchreibeException(e, (parameter == null) ? string.Empty : parameter.UserId, "IPOS");
        return new FehlerObjekt(FehlerNummer.ObjektBereitsInBenutzung);
      }
    }

    /// <summary>
    /// The mapper is bound to the transaction's dbZugriff before the save runs.
    /// AktuelleFehlermeldungen is read afterwards, so it holds the messages produced by this save.
    /// </summary>
    protected FehlerObjekt _SpeichereListe(ServerParameter parameter, IList<Ferg> liste, IDbZugriff dbZugriff)
    {
      Mapper.InitialisiereMapper(dbZugriff);
      Mapper.SpeichereListe(parameter, liste);
      return Mapper.AktuelleFehlermeldungen;
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public Dictionary<int, ListenDefinition> HoleListenDefinitionen(ServerParameter parameter, string listentyp,
                                                                         bool inklArtDefinitionen)
    {
      try
      {
        return _DefinitionenErmittler.ErmittleDefinitionenFuerBilderliste(parameter, listentyp, inklArtDefinitionen);
      }
      catch (Exception e)
      {
        LogSchreiber.SchreibeException(e, (parameter == null) ? string.Empty : parameter.UserId, "IPOS");
        // On failure the caller gets an empty dictionary instead of an exception, so an error
        // looks the same as having no definitions.
        return new Dictionary<int, ListenDefinition>();
      }
    }

    #endregion

    #endregion
  }
}
