/*
 * Jobs service contract adding an int lookup and a JobsJeTag list, both of which need only a
 * ServerParameter.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IJobsService : IImplementation<Jobs>
    {
        [OperationContract]
        int ErmittleErmittleMaxLfdNr(ServerParameter serverParameter);

        [OperationContract]
        IList<JobsJeTag> ErmittleZukuenftigeJobsJeTag(ServerParameter serverParameter);
    }
}
