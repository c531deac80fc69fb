/*
 * Wires the generic ImplementationenBasis to a Kudu mapper, either a new KuduMapper or an injected
 * one, optionally with a session factory, and adds no behaviour of its own.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
namespace Implementationen
{
    public class KuduImplementation : ImplementationenBasis<Kudu, IKuduMapper>, IKuduService
    {
        public KuduImplementation()
            : base(new KuduMapper())
        {
        }

        public KuduImplementation(IKuduMapper mapper)
            : base(mapper)
        {
        }

        public KuduImplementation(IKuduMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }
    }
}
