/*
 * Handles a search for display items by choosing a search implementation for the requested
 * grouping level and passing every argument to it unchanged. The factory stored in the field is
 * chosen at construction. The parameterless constructor wires in the default mapper and factory,
 * and the other two take injected ones, one also handing a session factory to the base. Any
 * exception is logged under the caller's user id and then rethrown, so callers still see the
 * failure.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementsMustBeginWithUpperCaseLetter", Justification = "exakter Tabellenname.")]
    public class AbbildungSucheImplementation : ImplementationenBasis<IAbbildung, IAbbildungSucheMapper>, IIAbbildungSucheService
    {
        private readonly ISucheImplementationFabrik _SucheImplementationFabrik;

        public AbbildungSucheImplementation()
            : this(new AbbildungSucheMapper(), new SucheImplementationFabrik())
        { }

        public AbbildungSucheImplementation(IAbbildungSucheMapper mapper, ISucheImplementationFabrik sucheImplementationFabrik)
            : base(mapper)
        {
            _SucheImplementationFabrik = sucheImplementationFabrik;
        }

        public AbbildungSucheImplementation(IAbbildungSucheMapper mapper, ISucheImplementationFabrik sucheImplementationFabrik, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
            _SucheImplementationFabrik = sucheImplementationFabrik;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer,
                                                                               GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "")
        {
            try
            {
                // A new implementation is requested from the factory on every call, and the
                // grouping level decides which one runs the search.
                var sucheImplementation = _SucheImplementationFabrik.Erzeuge(gruppierungsebeneTyp);
                return sucheImplementation.HoleSuchergebnisFuer(parameter, suchText, maximaleAnzahlTreffer, gruppierungsebeneTyp, filter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                throw;
            }
        }
    }
}
