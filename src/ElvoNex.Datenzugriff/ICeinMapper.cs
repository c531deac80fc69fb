/*
 * Cein mapper adding HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale, selected by a userId
 * typed as short.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ICeinMapper : IDatenMapper<Cein>
    {
        ObservableCollection<Cein> HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(ServerParameter parameter, short userId);
    }
}
