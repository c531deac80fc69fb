/*
 * Reads, deletes and stores Bril records through the mapper and the inherited Speichere and
 * Loesche, and each public operation first builds a ServerParameter aimed at Settings.DefaultDb.
 * SpeicherePfadFuer loads the dealer's existing records, then either updates the first one with
 * the new path and the current date or builds a new record, and saves it. The working record and
 * the server parameter live in instance fields, so each operation fills them again before using
 * them. The read operations log a failure and return null, while the save returns the exception
 * text in a FehlerObjekt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class BrilImplementation : ImplementationenBasis<Bril, IBrilMapper>, IBrilService
    {
        /// <summary>
        /// Supplies the localized messages that are returned when the dealer id or the path is
        /// missing.
        /// </summary>
        private readonly IWinWaResourcenManager _WinWaResourcenManager;

        /// <summary>
        /// Built again by _ErstelleServerParameter at the start of each public operation, before
        /// that operation uses it.
        /// </summary>
        internal ServerParameter _ServerParameter;
        /// <summary>
        /// The record that SpeicherePfadFuer saves; it is set either to the first existing entry or
        /// to a new entry before Speichere is called.
        /// </summary>
        internal Bril _Bril;

        public BrilImplementation()
            : base(new BrilMapper())
        {
            _WinWaResourcenManager = new WinWaResourcenManager();
        }

        public BrilImplementation(IBrilMapper mapper)
            : base(mapper)
        {
            _WinWaResourcenManager = new WinWaResourcenManager();
        }

        public BrilImplementation(IBrilMapper mapper, IDbSessionFactory sessionFactory, IWinWaResourcenManager resourcenManager):base(mapper, sessionFactory)
        {
            _WinWaResourcenManager = resourcenManager;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt LoescheListe(IList<Bril> liste)
        {
            var fehlerObjekt = new FehlerObjekt();
            // Built once before the loop, so every deletion uses the same parameter. The errors of
            // each deletion are merged into the single result, and a failing deletion does not
            // stop the deletions after it.
            _ErstelleServerParameter();
            foreach (var bril in liste)
            {
                fehlerObjekt.AddRange(Loesche(_ServerParameter, bril));
            }

            return fehlerObjekt;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Bril> HoleAlleFuerZeitraum(int tage)
        {
            try
            {
                // A period of zero or fewer days returns null rather than an empty list.
                if (tage < 1) return null;
                // Example: with tage = 7 the cut-off is the current time minus seven days, and it
                // goes to the mapper as the date bound.
                var vordatum = DatumsBereitsteller.Jetzt().AddDays(-1 * tage);
                _ErstelleServerParameter();
                return Mapper.HoleAlleFuerBisDatum(_ServerParameter, vordatum);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, ex.ToString());
                return null;
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Bril> HoleAlleFuerHaendlerId(string haendlerId)
        {
            try
            {
                if (string.IsNullOrEmpty(haendlerId)) return null;
                _ErstelleServerParameter();
                return Mapper.HoleFuerHaendlerId(_ServerParameter, haendlerId);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Error, ex.ToString(), haendlerId);
                return null;
            }

        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeicherePfadFuer(string haendlerId, string pfad)
        {
            try
            {
                // The input checks return a localized error before any database access.
                if (string.IsNullOrEmpty(haendlerId)) return new FehlerObjekt(_WinWaResourcenManager["KeineHaendlerId"]);
                if (string.IsNullOrEmpty(pfad)) return new FehlerObjekt(_WinWaResourcenManager["KeinPfad"]);

                _ErstelleServerParameter();
                var listeMitVorhandenenEintraegen = Mapper.HoleFuerHaendlerId(_ServerParameter, haendlerId);
                // When the dealer already has entries, only the first one is updated, so any
                // further entries keep their old path.
                if (listeMitVorhandenenEintraegen != null && listeMitVorhandenenEintraegen.Any())
                {
                    _Bril = listeMitVorhandenenEintraegen.FirstOrDefault();
                    _AktualisiereBrilSatz(pfad);
                }
                else
                {
                    _ErstelleNeuenBrilSatz(haendlerId, pfad);
                }

                return Speichere(_ServerParameter, _Bril);
            }
            catch (Exception ex)
            {
                // Exceptions are not logged here; the full exception text goes back to the caller
                // inside the error object.
                return new FehlerObjekt(ex.ToString());
            }
        }

        private void _ErstelleServerParameter()
        {
            _ServerParameter = new ServerParameter
            {
                DbServer = Settings.DefaultDb
            };
        }

        /// <summary>
        /// Works on the _Bril taken from the database. Its status becomes Geaendert, while records
        /// created by _ErstelleNeuenBrilSatz get the status Neu.
        /// </summary>
        private void _AktualisiereBrilSatz(string pfad)
        {
            _Bril.bril_pfad = pfad;
            _Bril.bril_datum = DatumsBereitsteller.Jetzt();
            _Bril.Status = ElementStatus.Geaendert;
        }

        private void _ErstelleNeuenBrilSatz(string haendlerId, string pfad)
        {
            _Bril = new Bril
            {
                bril_haendlerid = haendlerId,
                bril_datum = DatumsBereitsteller.Jetzt(),
                bril_pfad = pfad,
                Status = ElementStatus.Neu
            };
        }
    }
}
