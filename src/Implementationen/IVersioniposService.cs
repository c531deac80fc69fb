/*
 * Adds to the WCF contract for Versionipos two operations on the server parameters alone: one
 * returns a Versionipos, the other a VersionDbIpos.
 */
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IVersioniposService : IImplementation<Versionipos>
    {
        [OperationContract]
        Versionipos HoleAktuelleVersion(ServerParameter serverParameter);

        [OperationContract]
        VersionDbIpos HoleAktuelleDbIposVersion(ServerParameter serverParameter);
    }
}
