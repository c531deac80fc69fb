/*
 * Service for Jobs records that adds two read-only queries on top of the base behaviour, both
 * answered entirely by the mapper.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementierung des JobsService.
    /// </summary>
    public class JobsImplementation : ImplementationenBasis<Jobs, IJobsMapper>, IJobsService
    {
        public JobsImplementation()
            : base(new JobsMapper())
        {
        }
        public JobsImplementation(IJobsMapper mapper) : base(mapper)
        {
        }

        public JobsImplementation(IJobsMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        /// <summary>
        /// Returns whatever the mapper computes. There is no error handling here, so mapper
        /// exceptions reach the caller.
        /// </summary>
        public int ErmittleErmittleMaxLfdNr(ServerParameter serverParameter)
        {
            return Mapper.ErmittleErmittleMaxLfdNr(serverParameter);
        }

        public IList<JobsJeTag> ErmittleZukuenftigeJobsJeTag(ServerParameter serverParameter)
        {
            return Mapper.ErmittleZukuenftigeJobsJeTag(serverParameter);
        }
    }
}
