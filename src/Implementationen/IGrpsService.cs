/*
 * Grps service contract offering five Grps reads on top of the shared operations. They select by a
 * groessengang string, by keyAgru alone, by keyAgru together with one byte groesse, by filter
 * criteria plus a size count, or with no filter at all.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGrpsService : IImplementation<Grps>
    {
        [OperationContract]
        ObservableCollection<Grps> LadeGroessen(ServerParameter serverParameter, string groessengang);

        [OperationContract]
        ObservableCollection<Grps> LadeArtikelgroessen(ServerParameter serverParameter, int keyAgru);

        /// <summary>
        /// groesse is a byte, so a caller can pass only values from 0 to 255.
        /// </summary>
        [OperationContract]
        Grps LadeGroesse(ServerParameter serverParameter, int keyAgru, byte groesse);

        [OperationContract]
        IList<Grps> HoleDiePassendenGroessengaengeFuer(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int anzahlGroessen);

        [OperationContract]
        IList<Grps> HoleGroessteGroessePerGroessenGang(ServerParameter serverParameter);
    }
}
