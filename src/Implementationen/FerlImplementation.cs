/*
 * Serves Ferl rows through the shared base class and an IFerlMapper, and the default constructor
 * creates a FerlMapper. Both load operations pass straight to the mapper, write an error log entry
 * with the caller's user id on failure, and then rethrow.
 */
using System;
using System.Collections.ObjectModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class FerlImplementation : ImplementationenBasis<Ferl, IFerlMapper>, IFerlService
    {
        public FerlImplementation(IFerlMapper mapper)
            : base(mapper)
        {
        }

        public FerlImplementation()
            : base(new FerlMapper())
        {
        }

        /// <summary>
        /// ImpersonationOption.Allowed leaves it to the service-wide authorization setting whether
        /// this operation runs under the caller's identity.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Ferl> AlleSortiertLaden(ServerParameter serverParameter)
        {
            try
            {
                return Mapper.HoleAlleSortiert(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, @"Fehler beim Laden der Feldliste aus ferl.", serverParameter.UserId, "IPOS", ex);
                // throw; keeps the original stack trace, so callers receive the mapper's exception
                // after it has been logged.
                throw;
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Ferl> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter)
        {
            try
            {
                return Mapper.HoleAlleSortiertDistinct(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, @"Fehler beim Laden der Feldliste aus ferl.", serverParameter.UserId, "IPOS", ex);
                throw;
            }
        }
    }
}
