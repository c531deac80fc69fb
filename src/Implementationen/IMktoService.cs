/*
 * Mkto service contract for mail account data. Most reads come in pairs whose names differ only by
 * Mit or Ohne EntschluesseltemKennwort/Passwort. The pairs cover one account by keyMkto, all
 * SMTP-send accounts, and all mail-fetch accounts for a mailAbrufFormat string.
 * ErstelleNeuesElement builds a new Mkto.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IMktoService : IImplementation<Mkto>
    {
        [OperationContract]
        Mkto ErstelleNeuesElement(ServerParameter serverParameter);

        [OperationContract]
        Mkto HoleEmailKontodatenFuer(ServerParameter serverParameter, int keyMkto);

        [OperationContract]
        Mkto HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter serverParameter, int keyMkto);

        [OperationContract]
        ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(ServerParameter serverParameter);

        [OperationContract]
        ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat);

        [OperationContract]
        ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat);

        /// <summary>
        /// This operation selects by a format string and returns a single Mkto rather than a
        /// collection, and it has no Mit or Ohne counterpart.
        /// </summary>
        [OperationContract]
        Mkto HoleEmailKontodatenFuerMailVersand(ServerParameter serverParameter, string format);
    }
}
