/*
 * Binds Mapl records to the shared generic base and adds three queries, which all pass their
 * arguments straight to the mapper and return its list without catching errors. The parameterless
 * constructor creates a MaplMapper, and the other two take an injected mapper and optionally a
 * session factory.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class MaplImplementation : ImplementationenBasis<Mapl, IMaplMapper>, IMaplService
    {
        public MaplImplementation() : base (new MaplMapper())
        { }

        public MaplImplementation(IMaplMapper mapper) : base(mapper) 
        { }

        public MaplImplementation(IMaplMapper mapper, IDbSessionFactory sessionFactory) : base (mapper, sessionFactory)
        { }

        public IList<Mapl> HoleAlleMaplAktivUndNichtAktiv(ServerParameter serverParameter, int keyAgru, byte keyAaus)
        {
            return Mapper.HoleAlleMaplAktivUndNichtAktiv(serverParameter, keyAgru, keyAaus);
        }

        public IList<Mapl> HoleAktiveMarktplaetzeFuerDieArtikel(ServerParameter parameter, string kontext, string spaltenDefinition, IList<int> keyAgruListe)
        {
            return Mapper.HoleAktiveMarktplaetzeFuerDieArtikel(parameter, kontext, spaltenDefinition, keyAgruListe);
        }

        public IList<Mapl> HoleAlleAktiveMaplsFuerFilter(ServerParameter serverParameter, List<Filterkriterium> filterkriterium)
        {
            return Mapper.HoleAlleAktiveMaplsFuerFilter(serverParameter, filterkriterium);
        }
    }
}
