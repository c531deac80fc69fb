/*
 * Saves a Rabf list by replacement: stored rows matching the first element's rabf_typ,
 * rabf_key_rabk and rabf_key_aaus are deleted, then every list element is written as new. The
 * three public entry points differ only in how database access is set up. One opens its own
 * session and transaction, one reuses a caller's IDbZugriff, and one uses the mapper as it stands.
 * Delete and save errors are logged and returned as a FehlerObjekt.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Implementationen
{
    public class RabfImplementation : ImplementationenBasis<Rabf, IRabfMapper>, IRabfService
    {
        public RabfImplementation() : this(DatenMapperFabrik.Erzeuge<IRabfMapper>(), new ElvoNex.Datenzugriff.DbSessionFactory())
        { }

        /// <summary>
        /// Static, so every instance shares it: each constructor overwrites it, and every
        /// instance's _DbSession uses whichever factory was set last.
        /// </summary>
        private static IDbSessionFactory _DbSessionFactory;

        /// <summary>
        /// Reads the shared factory at call time and opens a new session on every call instead of
        /// holding one.
        /// </summary>
        private readonly Func<IDbSession> _DbSession = () => _DbSessionFactory.CreateSession();


        public RabfImplementation(IRabfMapper mapper, IDbSessionFactory factory) : base(mapper)
        {
            _DbSessionFactory = factory;
        }
        /// <summary>
        /// speichert die übergebene Rabattliste in der vorhanden Transaktion.
        /// </summary>
        /// <param name="liste"></param>
		/// <param name="parameter"></param>
		/// <param name="dbZugriff"></param>
		public FehlerObjekt SpeichereListeInBestehenderTransaktion(ServerParameter parameter, IList<Rabf> liste, IDbZugriff dbZugriff)
		{
			return _SpeichereListeInTransaktion(parameter, liste, dbZugriff);
		}
		/// <summary>
		/// speichert die liste in einer Transaktion
		/// </summary>
		/// <param name="parameter"></param>
		/// <param name="liste"></param>
		/// <returns></returns>
		public FehlerObjekt SpeichereListeInTransaktion(ServerParameter parameter, IList<Rabf> liste)
		{
			// Opens a fresh session and runs the save inside its transaction, handing the
			// transaction's IDbZugriff to the private save.
			return _DbSession().FuehreInTransaktionAus(dbZugriff => _SpeichereListeInTransaktion(parameter, liste, dbZugriff));
		}
		private FehlerObjekt _SpeichereListeInTransaktion(ServerParameter parameter, IList<Rabf> liste, IDbZugriff dbZugriff)
		{
			// Both transaction paths give the mapper this database access before saving;
			// SpeichereListeOhneTransaktion skips this call.
			Mapper.InitialisiereMapper(dbZugriff);
			return _SpeichereListe(parameter, liste);
		}

		/// <summary>
		/// speichert die übergebene Liste
		/// </summary>
		/// <param name="liste"></param>
		public FehlerObjekt SpeichereListeOhneTransaktion(ServerParameter parameter, IList<Rabf> liste)
		{
			return _SpeichereListe(parameter, liste);
		}

		private FehlerObjekt _SpeichereListe(ServerParameter parameter, IList<Rabf> liste)
        {
            // A null or empty list returns an empty FehlerObjekt before any delete, so stored rows
            // stay untouched.
            if(_ListeIstLeer(liste))
            {
                return new FehlerObjekt();
            }
            // Throws InvalidDataException on mixed rabk keys; nothing here catches it, so it
            // reaches the caller.
            _PruefeSchluesselwerteAus(liste);
            // Delete runs first so the list replaces the stored rows; if it fails, nothing is
            // saved and the logged error is returned.
            FehlerObjekt fehlerObjekt = _Loesche(parameter, liste);
            if(fehlerObjekt.HatFehler())
            {
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);
            }
            fehlerObjekt = _Speichere(parameter, liste);
            if(fehlerObjekt.HatFehler())
            {
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, fehlerObjekt);
            }
            return fehlerObjekt;
        }


        private bool _ListeIstLeer(IEnumerable<Rabf> liste)
        {
            return liste == null || !liste.Any();
        }

        /// <summary>
        /// prüft in der übergebenen Rabattliste den Rabattkopf-Schlüssel. Sind sie nicht identisch,
        /// wird eine Exception ausgeworfen.
        /// </summary>
        /// <param name="liste"></param>
        void _PruefeSchluesselwerteAus(IEnumerable<Rabf> liste)
        {
            // Example: keys 5, 5, 5 give one distinct value and pass; keys 5, 5, 6 give two and
            // throw.
            if (liste.Select(x => x.rabf_key_rabk).Distinct().Count() == 1)
            {
                return;
            }
            throw new System.IO.InvalidDataException("Die Rabattliste enthaelt mehrere unterschiedliche Schluessel fuer den Rabattkopf.");
        }

        FehlerObjekt _Speichere(ServerParameter parameter, IList<Rabf> liste)
        {
            foreach (Rabf element in liste)
            {
                // Every element is marked new so the mapper inserts it, since the matching rows
                // were just deleted.
                element.Status = ElementStatus.Neu;
            }
            Mapper.SpeichereListe(parameter, liste);
            // A null error list from the mapper becomes an empty FehlerObjekt, so the HatFehler
            // check in _SpeichereListe has an object to call.
            return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
        }

        FehlerObjekt _Loesche(ServerParameter parameter, IEnumerable<Rabf> liste)
        {
            // Only the first element's three keys build the filter; the base class's
            // LoescheFuerFilter then removes every row matching all three.
            IList<Filterkriterium> filter = _ErstelleLoeschFilterAus(liste.First());
            return LoescheFuerFilter(parameter, filter);
        }

        IList<Filterkriterium> _ErstelleLoeschFilterAus(Rabf element)
        {
            return new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer<Rabf>(Filtertyp.Normal, Operator.Gleich, r=> r.rabf_typ, element.rabf_typ),
                Filterkriterium.FilterkriteriumFuer<Rabf>(Filtertyp.Normal, Operator.Gleich, r=> r.rabf_key_rabk, element.rabf_key_rabk),
                Filterkriterium.FilterkriteriumFuer<Rabf>(Filtertyp.Normal, Operator.Gleich, r=> r.rabf_key_aaus, element.rabf_key_aaus)
            };
        }
    }
}
