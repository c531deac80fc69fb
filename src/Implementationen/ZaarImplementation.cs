/*
 * Loads and creates payment types (Zaar) through the mapper passed to the base class. A payment
 * type can be found by number or by exact description. ErstelleNeuesElement reuses an existing
 * entry with the same description. Otherwise it builds a new one with the lowest free number and,
 * if requested, saves it. Errors in the description-based methods are logged and reported to the
 * caller as a null result instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class ZaarImplementation : ImplementationenBasis<Zaar, IZaarMapper>, IZaarService
    {
        public ZaarImplementation(IZaarMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Without arguments it works with a newly created ZaarMapper.
        /// </summary>
        public ZaarImplementation() : base(new ZaarMapper())
        {
        }

        #region ZaarService

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Zaar LadeZahlungsart(ServerParameter serverParameter, byte zahlungsart)
        {
            return Mapper.LadeZahlungsart(serverParameter, zahlungsart);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Zaar LadeZahlungsartAnhandBezeichnung(ServerParameter serverParameter, string zaarBez)
        {
            try
            {
                // Filters on an exact match of the description column.
                var filterkriterien = Filterkriterium.FilterkriterienFuer(Filtertyp.Filter, Operator.Gleich, "zaar_bez", zaarBez);
                var zahlungsarten = HoleAlleFuerFilter(serverParameter, filterkriterien);

                if (zahlungsarten == null)
                {
                    // A null list is turned into an exception, so it ends in the same logging path
                    // as any other failure.
                    throw new Exception("Fehler in ZaarImplementation - LadeZahlungsartAnhandBezeichnung. zahlungsarten ist null");
                }

                // Returns the first match, or null if none matches.
                return zahlungsarten.FirstOrDefault();
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, serverParameter.UserId, "IPOS");
            }
            return null;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Zaar ErstelleNeuesElement(ServerParameter serverParameter, string zaarBez, bool neuesElementSpeichern)
        {
            try
            {
                var alleZahlungsarten = HoleAlle(serverParameter);
                if (alleZahlungsarten == null)
                {
                    throw new Exception("Fehler in ZaarImplementation - ErstelleNeuesElement. alleZahlungsarten ist null");
                }
                // Matching is by exact, case-sensitive string equality. A new entry is built only
                // when no description matches.
                return alleZahlungsarten.FirstOrDefault(x => x.zaar_bez == zaarBez) ??
                       _ErstelleZaar(serverParameter, alleZahlungsarten, zaarBez, neuesElementSpeichern);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, serverParameter.UserId, "IPOS");
            }
            return null;
        }
        private Zaar _ErstelleZaar(ServerParameter serverParameter, IEnumerable<Zaar> zahlungsarten, string zaarBez, bool neuesElementSpeichern)
        {
            var zahlungsart = _ErmittleNaechsteFreieZahlungsart(zahlungsarten);
            var neueZahlungsart = new Zaar
            {
                zaar_mandant = serverParameter.Mandant,
                zaar_aktiv = true,
                zaar_bez = zaarBez,
                zaar_zahlungsart = zahlungsart,
                zaar_beleg = 0,
                zaar_reihenfolge = 0,
                zaar_editor = serverParameter.Editor,
                zaar_editdat = DateTime.Now,
                Status = ElementStatus.Neu
            };

            // When saving is not requested, the entry is returned without being stored.
            return neuesElementSpeichern ? _SpeichereNeuesElement(serverParameter, neueZahlungsart) : neueZahlungsart;
        }
        private Zaar _SpeichereNeuesElement(ServerParameter serverParameter, Zaar zaar)
        {
            var fehlerObjekt = Speichere(serverParameter, zaar);
            if (fehlerObjekt.HatFehler())
            {
                // The thrown exception is caught in ErstelleNeuesElement, which logs it and
                // returns null.
                throw new Exception(string.Format("Fehler in ZaarImplementation - _SpeichereNeuesElement. Speichere hat einen Fehler zurückgegeben. {0}", fehlerObjekt));
            }
            return zaar;
        }


        private byte _ErmittleNaechsteFreieZahlungsart(IEnumerable<Zaar> zahlungsarten)
        {
            var zahlungsartenFuerVergleich = zahlungsarten.Select(x => (int)x.zaar_zahlungsart).OrderBy(x => x).ToList();
            // Picks the smallest number from 1 to 255 not yet in use, so 0 is never assigned. Used
            // {1, 2, 4} gives 3. If all 255 are taken, First throws; ErstelleNeuesElement logs
            // that and returns null.
            return (byte)Enumerable.Range(1, 255).Except(zahlungsartenFuerVergleich).First();
        }

        #endregion
    }
}
