/*
 * Extends the Mkto mapper contract with three groups of reads: single accounts by keyMkto, account
 * lists for SMTP sending, and account lists for mail fetching filtered by a format string. Each
 * read exists in two variants that differ only in whether the password comes back decrypted, so
 * every caller decides per call whether clear-text passwords leave the mapper.
 * HoleNeuesKennzeichen returns a string.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMktoMapper : IDatenMapper<Mkto>
    {
        Mkto HoleEmailKontodatenFuer(ServerParameter serverParameter, int keyMkto);

        Mkto HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter serverParameter, int keyMkto);

        ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(ServerParameter serverParameter);

        ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(ServerParameter serverParameter);

        ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat);

        ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat);

        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
