/*
 * Finds the home currency of the caller's Mandant by reading the matching Mans record through the
 * Mans service. A public call first checks the parameter, then filters by mans_mandant and takes
 * the first row. It returns that row's mans_hauswaer, or an empty string when nothing usable is
 * found. Initialisiere hands a database access to the wrapped service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class ErmittlerHauswaehrung : IErmittlerHauswaehrung
    {
        private readonly IMansService _MansService;

        /// <summary>
        /// Without arguments, it wraps a newly created MansImplementation.
        /// </summary>
        public ErmittlerHauswaehrung() : this(new MansImplementation())
        {
            
        }

        public ErmittlerHauswaehrung(IMansService mansService)
        {
            _MansService = mansService;
        }

        public void Initialisiere(IDbZugriff dbZugriff)
        {
            _MansService.InitialisiereImplementation(dbZugriff);
        }

        public string ErmittleHauswaehrungFuer(ServerParameter serverParameter)
        {
            // A null parameter throws ArgumentNullException before any query runs.
            _PruefeServerParameter(serverParameter);
            return _ErmittleHauswaehrungFuer(serverParameter);
        }

        private string _ErmittleHauswaehrungFuer(ServerParameter serverParameter)
        {
            List<Filterkriterium> filter = _ErstelleFilterFuerHauswaehrung(serverParameter);
            ICollection<Mans> ergebnis = _MansService.HoleAlleFuerFilter(serverParameter, filter);
            Mans mans = null;

            // A null result collection is treated like an empty one and leaves mans null.
            if (ergebnis != null)
            {
                mans = ergebnis.FirstOrDefault();
            }
            // If no row exists for the Mandant, or the row's mans_hauswaer is null, the result is
            // an empty string. A row holding EUR yields EUR.
            if (!_DerMandantIstGueltig(mans))
            {
                return string.Empty;
            }

            return mans.mans_hauswaer;
        }

        private bool _DerMandantIstGueltig(Mans mans)
        {
            return mans != null && mans.mans_hauswaer != null;
        }

        private List<Filterkriterium> _ErstelleFilterFuerHauswaehrung(ServerParameter serverParameter)
        {
            List<Filterkriterium> filter = new List<Filterkriterium>();
            filter.Add(_ErstelleFilterFuer("mans_mandant", serverParameter.Mandant));

            return filter;
        }

        private Filterkriterium _ErstelleFilterFuer(string feldname, object wert)
        {
            // Builds an exact-match equality criterion for one field and value.
            return new Filterkriterium()
                {
                    Filtertyp = Filtertyp.ExaktesMatch,
                    Operator = Operator.Gleich,
                    Tabellenfeld = feldname,
                    Wert = wert
                };
        }

        private static void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
        }
    }
}
