/*
 * Extends the Versionipos mapper contract with two parameterless reads. One returns a Versionipos
 * and the other a VersionDbIpos.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVersioniposMapper : IDatenMapper<Versionipos>
    {
        Versionipos HoleAktuelleVersion(ServerParameter parameter);

        VersionDbIpos HoleAktuelleDbIposVersion(ServerParameter parameter);
    }
}
