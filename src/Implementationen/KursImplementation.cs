/*
 * Exposes Kurs lookups by currency as service operations, forwarding each call unchanged to the
 * Kurs mapper set in the constructor; neither method calls _ErstelleBenoetigtenMapper.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KursImplementation : ImplementationenBasis<Kurs, IKursMapper>, IKursService
    {
        public KursImplementation(IKursMapper mapper)
            : base(mapper)
        { }

        public KursImplementation()
            : base(DatenMapperFabrik.Erzeuge<IKursMapper>())
        {
        }

        /// <summary>
        /// Allowed lets the caller be impersonated only when the service's authorization settings
        /// request it.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Kurs> HoleKursZuWaehrung(ServerParameter parameter, string hausWaehrung)
        {
            return Mapper.HoleKursZuWaehrung(parameter, hausWaehrung);
        }

        /// <summary>
        /// keySaison is 0 when omitted and is passed on as is.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Kurs> HoleSaisonkurseZuWaehrungen(ServerParameter parameter, IList<string> waehrungen, int keySaison = 0)
        {
            return Mapper.HoleSaisonkurseZuWaehrungen(parameter, waehrungen, keySaison);
        }
    }
}
