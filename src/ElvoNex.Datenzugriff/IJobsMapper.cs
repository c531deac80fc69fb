/*
 * Jobs mapper adding an int read of the highest LfdNr and a per-day list of JobsJeTag entries.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IJobsMapper : IDatenMapper<Jobs>
    {
        int ErmittleErmittleMaxLfdNr(ServerParameter serverParameter);

        IList<JobsJeTag> ErmittleZukuenftigeJobsJeTag(ServerParameter serverParameter);
    }
}
