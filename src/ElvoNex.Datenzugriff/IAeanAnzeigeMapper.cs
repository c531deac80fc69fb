/*
 * Extends IDatenMapper<AeanAnzeige> with HoleBarcodesFuer, keyed by keyAgru and a byte keyAaus,
 * and the bool check PruefeAufDoppelteEans over Aean items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAeanAnzeigeMapper : IDatenMapper<AeanAnzeige>
    {
        ObservableCollection<AeanAnzeige> HoleBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus);

        bool PruefeAufDoppelteEans(ServerParameter parameter, IList<Aean> liste);
    }
}
