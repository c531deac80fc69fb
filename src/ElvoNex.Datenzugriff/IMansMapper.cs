/*
 * Extends the Mans mapper contract with a parameterless read that returns one Mans, and a write
 * that stores GwvMandantendaten.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMansMapper : IDatenMapper<Mans>
    {
        Mans HoleStandardwerteMitBezeichnung(ServerParameter parameter);

        void SpeichereGwvMandantenstammdaten(ServerParameter parameter, GwvMandantendaten mandantenstammdaten);
    }
}
