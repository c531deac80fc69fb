using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class VersioniposMapper : DatenMapperBasis<Versionipos>, IVersioniposMapper
    {
        private readonly VersionDbIposMapper _VersionDbIposMapper = new VersionDbIposMapper();

        /// <summary>
        /// Die neueste Programmversion (die mit dem jüngsten Datum).
        /// </summary>
        public Versionipos HoleAktuelleVersion(ServerParameter parameter)
        {
            return HoleAlle(parameter).OrderByDescending(x => x.versionipos_datum).FirstOrDefault();
        }

        /// <summary>
        /// Die neueste Version der Datenbank (die mit dem jüngsten Datum).
        /// </summary>
        public VersionDbIpos HoleAktuelleDbIposVersion(ServerParameter parameter)
        {
            return _VersionDbIposMapper.HoleAlle(parameter).OrderByDescending(x => x.versiondbipos_datum).FirstOrDefault();
        }

        private class VersionDbIposMapper : DatenMapperBasis<VersionDbIpos>
        {
        }
    }
}
