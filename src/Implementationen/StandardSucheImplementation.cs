/*
 * Generic search that takes an adapter from the factory for the requested grouping level and
 * passes it, with the text, limit and filter, to the mapper. The mapper's results are copied into
 * a new ObservableCollection and wrapped as a successful Ergebnis. There is no exception handling
 * here, so a failure reaches the caller as an exception, and any result that is returned is a
 * success.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.GlobaleDefinitionen.Abbildung;
using GlobaleDefinitionen;

namespace Implementationen
{
  public class StandardSucheImplementation : ISucheImplementation
  {
    private readonly IAbbildungSucheAdapterFactory _AdapterFactory;
    private readonly IAbbildungSucheMapper _Mapper;

    public StandardSucheImplementation()
      : this(new AbbildungSucheMapper(), new AbbildungSucheAdapterFactory())
    {
    }

    public StandardSucheImplementation(IAbbildungSucheMapper mapper,
                                               IAbbildungSucheAdapterFactory adapterFactory)
    {
      _Mapper = mapper;
      _AdapterFactory = adapterFactory;
    }

    #region ISucheImplementation Member

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText,
                                                                            int maximaleAnzahlTreffer,
                                                                            GruppierungsebeneTyp gruppierungsebeneTyp,
                                                                            string filter = "")
    {
      // The filter defaults to an empty string when the caller omits it and is passed on
      // unchanged.
      var abbildungen = _Mapper.HoleSuchergebnisFuer(parameter, suchText, maximaleAnzahlTreffer,
                                                     _AdapterFactory.AdapterFuer(gruppierungsebeneTyp), filter);
      return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(
        new ObservableCollection<IAbbildung>(abbildungen));
    }

    #endregion
  }
}
