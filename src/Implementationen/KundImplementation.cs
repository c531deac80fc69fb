/*
 * Serves Kund records: each lookup first calls _ErstelleBenoetigtenMapper with the server
 * parameters and then hands the request to the Kund mapper. A new customer number is derived from
 * the highest stored one, while a new key comes from the injected key generator instead of the
 * database. The two single-value lookups at the end catch every exception, log it and return a
 * fallback rather than rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KundImplementation : ImplementationenBasis<Kund, IKundMapper>, IKundService
    {
        private readonly ISchluesselGenerator _SchluesselGenerator;

        /// <summary>
        /// Passes a null mapper and a generator built with the literal "adre"; the two-argument
        /// constructor then sets _Erzeuge to the DatenMapperFabrik factory for IKundMapper.
        /// </summary>
        public KundImplementation()
            : this(null, new SchluesselGenerator("adre"))
        { }

        public KundImplementation(IKundMapper mapper, ISchluesselGenerator schluesselGenerator)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
            _Erzeuge = DatenMapperFabrik.Erzeuge<IKundMapper>;
        }

        public KundImplementation(IKundMapper mapper, IDbSessionFactory sessionFactory, ISchluesselGenerator schluesselGenerator)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = schluesselGenerator;
        }

        public IList<Kund> HoleMitBezeichnungFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            return Mapper.HoleMitBezeichnungFuerFilter(serverParameter, filterkriterien);
        }

        public decimal ErmittleNeueKundennummer(ServerParameter serverParameter)
        {
            _ErstelleBenoetigtenMapper(serverParameter);
            var maxKunden = Mapper.ErmittleMaxKundKundFuer(serverParameter);
            // Uses only the first returned row: null or no rows gives 0, otherwise its kund_kund
            // plus one, so a maximum of 1041 yields 1042.
            return maxKunden == null || maxKunden.Count == 0 ? 0 : maxKunden[0].kund_kund + 1;
        }

        public int ErmittleNeuenKundenSchluessel(ServerParameter serverParameter)
        {
            return _SchluesselGenerator.HoleSchluesselFuer(serverParameter);
        }

        public ObservableCollection<Kund> HoleKundenFuerAdresse(ServerParameter parameter, Adre adresse)
        {
            _ErstelleBenoetigtenMapper(parameter);
            return Mapper.ErmittleKundenFuerAdresse(parameter, adresse);
        }

        public ObservableCollection<Kund> HoleKundenFuerEmail(ServerParameter parameter, string email)
        {
            _ErstelleBenoetigtenMapper(parameter);
            return Mapper.ErmittleKundenFuerEmail(parameter, email);
        }

        public Kund HoleKundeFuerKundenNr(ServerParameter serverParameter, int keyKund)
        {
            try
            {
                _ErstelleBenoetigtenMapper(serverParameter);
                return Mapper.HoleKundeFuerKundenNr(serverParameter, keyKund);
            }
            catch (Exception e)
            {
                // The user id falls back to "User" when no server parameters were given.
                LogSchreiber.SchreibeException(e, serverParameter == null ? "User" : serverParameter.UserId, "IPOS");
                // On failure callers get a new default Kund, never null or an exception.
                return new Kund();
            }
        }

        public decimal ErmittleNochOffenenGwvWertFuer(ServerParameter serverParameter, int keyKund)
        {
            try
            {
                _ErstelleBenoetigtenMapper(serverParameter);
                return Mapper.ErmittleNochOffenenGwvWertFuer(serverParameter, keyKund);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter == null ? "User" : serverParameter.UserId, "IPOS");
            }
            // Reached only through the catch, so a failed query also yields 0.
            return 0;
        }
    }
}
