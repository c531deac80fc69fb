/*
 * Saves Kube lists by deleting or saving each non-Empty entry in list order, and numbers new
 * entries above the list's size.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
namespace Implementationen
{
    public class KubeImplementation : ImplementationenBasis<Kube, IKubeMapper>, IKubeService
    {
        public KubeImplementation()
            : base(new KubeMapper())
        {
        }

        public KubeImplementation(IKubeMapper mapper)
            : base(mapper)
        {
        }

        public KubeImplementation(IKubeMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kube> Liste)
        {
            FehlerObjekt tmpResult = new FehlerObjekt();
            // Counter for new entries. With a list of 3 items of which two are Neu, they get
            // kube_kube 4 and 5, because Liste.Count counts every entry, Empty ones included.
            int index = 1;

            foreach (Kube kube in Liste.Where(k => k.Status != ElementStatus.Empty))
            {
                if (kube.Status == ElementStatus.Loeschen)
                {
                    tmpResult = Loesche(parameter, kube);
                }
                else
                {
                    if (kube.Status == ElementStatus.Neu)
                        kube.kube_kube = Liste.Count + index++;

                    tmpResult = Speichere(parameter, kube);
                }

                // Stops at the first error, so later entries stay unprocessed. If no entry is
                // processed, the initial empty FehlerObjekt is returned.
                if (tmpResult.HatFehler())
                    return tmpResult;
            }

            return tmpResult;
        }
    }
}
