using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class JobsMapper : DatenMapperBasis<Jobs>, IJobsMapper
    {
        /// <summary>
        /// Die höchste laufende Nummer der Jobs beim Mandanten (0, wenn es keinen gibt).
        /// </summary>
        public int ErmittleErmittleMaxLfdNr(ServerParameter serverParameter)
        {
            return (int)HoleHoechstenWert(serverParameter, "jobs_lfdnr");
        }

        /// <summary>
        /// Je Tag ab heute die Anzahl der Jobs, nach Tagen sortiert.
        /// </summary>
        public IList<JobsJeTag> ErmittleZukuenftigeJobsJeTag(ServerParameter serverParameter)
        {
            var jobs = HoleAlleFuerFilter(serverParameter, Filterkriterium.FilterkriterienFuer<Jobs>(Filtertyp.Und, Operator.GroesserGleich, x => x.jobs_datum, DatumsBereitsteller.Jetzt().Date));
            return jobs.GroupBy(x => x.jobs_datum.Date).OrderBy(x => x.Key).Select(x => new JobsJeTag { Datum = x.Key, Anzahl = x.Count() }).ToList();
        }
    }
}
