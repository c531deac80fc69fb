/*
 * Offers two version queries that forward to the mapper. Any exception is logged with the caller's
 * user id, which is empty when the parameter is null. The exception is then replaced by a newly
 * constructed default version object, so callers always receive an object rather than a fault.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class VersioniposImplementation : ImplementationenBasis<Versionipos, IVersioniposMapper>, IVersioniposService
    {
        /// <summary>
        /// The parameterless constructor creates a VersioniposMapper directly.
        /// </summary>
        public VersioniposImplementation() : base(new VersioniposMapper())
        {
        }

        public VersioniposImplementation(IVersioniposMapper mapper) : base(mapper)
        {
        }

        public VersioniposImplementation(IVersioniposMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Versionipos HoleAktuelleVersion(ServerParameter serverParameter)
        {
            try
            {
                return Mapper.HoleAktuelleVersion(serverParameter);
            }
            catch (Exception e)
            {
                // The caller cannot tell this failure apart from a version object that only holds
                // default values.
                LogSchreiber.SchreibeException(e, serverParameter != null ? serverParameter.UserId : string.Empty, "IPOS");
                return new Versionipos();
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public VersionDbIpos HoleAktuelleDbIposVersion(ServerParameter serverParameter)
        {
            try
            {
                return Mapper.HoleAktuelleDbIposVersion(serverParameter);
            }
            catch (Exception e)
            {
                // The same handling as HoleAktuelleVersion, here returning an empty VersionDbIpos.
                LogSchreiber.SchreibeException(e, serverParameter != null ? serverParameter.UserId : string.Empty, "IPOS");
                return new VersionDbIpos();
            }
        }
    }
}
