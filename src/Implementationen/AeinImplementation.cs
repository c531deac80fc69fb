/*
 * Serves Aein records to callers. SpeichereAlle replaces the stored rows of one kontext inside a
 * database transaction. The read operations build lists of Filterkriterium, which the mapper turns
 * into queries. Each read returns either the aein_attribut of every match, or the comma-separated
 * aein_spalten of every match split and trimmed into one flat list by _ErstelleSpaltenliste.
 * HoleMerkmaleFuer and HoleMarktplaetzeAnzeigen pass straight to the mapper and log any exception
 * under the caller's UserId before rethrowing it.
 */
using System;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace Implementationen
{
    public class AeinImplementation : ImplementationenBasis<Aein, IAeinMapper>, IAeinService, IImplementation<Aein>
    {
        /// <summary>
        /// Without arguments the mapper comes from DatenMapperFabrik; the other constructors let a
        /// caller supply the mapper and, optionally, the session factory.
        /// </summary>
        public AeinImplementation() : this(DatenMapperFabrik.Erzeuge<IAeinMapper>()) { }

        public AeinImplementation(IAeinMapper mapper) : base(mapper) { }

        public AeinImplementation(IAeinMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory) { }


        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereAlle(ObservableCollection<Aein> artikelEinstellungen, ServerParameter parameter)
        {            
            return DbSession.FuehreInTransaktionAus(dbzugriff =>
            {
                // An empty collection returns an empty FehlerObjekt before anything is deleted, so
                // the stored rows stay untouched; this check also guards the First() call below.
                if (!artikelEinstellungen.Any())
                    return new FehlerObjekt();

                // The mapper receives the database access of this transaction before it deletes or
                // saves, so both steps go through that access.
                Mapper.InitialisiereMapper(dbzugriff);
                // Only the kontext of the first element is used: every stored row with that
                // kontext is deleted, so elements carrying another kontext are added without their
                // old rows being removed.
                Mapper.LoescheFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<Aein>(Filtertyp.Statisch, Operator.Gleich, x => x.aein_kontext, artikelEinstellungen.First().aein_kontext));

                foreach (var einstellung in artikelEinstellungen)
                {
                    // Each element is marked new because the delete above removed its former row;
                    // editor and timestamp are overwritten for every element.
                    einstellung.Status = ElementStatus.Neu;
                    einstellung.aein_editor = parameter.Editor;
                    einstellung.aein_edidat = DateTime.Now;

                    // A null column list is stored as empty text, since _ErstelleSpaltenliste
                    // splits aein_spalten without a null check.
                    if (einstellung.aein_spalten == null)
                        einstellung.aein_spalten = string.Empty;

                    Mapper.Speichere(parameter, einstellung);
                }

                // Returns the errors the mapper collected, or an empty FehlerObjekt when it
                // reports none.
                return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
            });
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public IList<string> ErmittleSichtbareKennzahlenFelder(ServerParameter parameter, IList<string> werte)
        {
            // The caller's werte list is changed in place: after this call its entries are quoted
            // SQL literals.
            var filterlist = _ErstelleAeinFilterFuerKennzahlen(werte);
            var aeins = Mapper.ErmittleSichtbareKennzahlenFelder(parameter, filterlist);

            return aeins.Select(x => x.aein_attribut).ToList();
        }

        private List<Filterkriterium> _ErstelleAeinFilterFuerKennzahlen(IList<string> werte)
        {
            return new List<Filterkriterium>{
            new Filterkriterium
            {
                Filtertyp = Filtertyp.Statisch,
                Operator = Operator.SelectIn,
                Tabellenfeld = "aein_attribut",
                Wert = _ErzeugeFeldListe(werte)
            }
        };
        }

        private string _ErzeugeFeldListe(IList<string> werte)
        {
            for (int i = 0; i < werte.Count(); i++)
            {
                // Each entry is wrapped in single quotes with inner quotes doubled, and null
                // becomes empty: O'Neil becomes 'O''Neil' and null becomes ''.
                werte[i] = "'" + (werte[i] ?? string.Empty).Replace("'", "''") + "'";
            }

            // The quoted entries are joined for the SelectIn criterion, so [a, b] gives 'a','b';
            // an empty list gives empty text.
            return string.Join(",", werte);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<string> HoleAnzuzeigendeAttribute(ServerParameter parameter)
        {
            // Only the visibility flag filters here, so the columns of every kontext are returned
            // together.
            List<Filterkriterium> filterlist = new List<Filterkriterium>{
            new Filterkriterium
            {
                Filtertyp = Filtertyp.Statisch,
                Operator = Operator.Gleich,
                Tabellenfeld = "aein_istSichtbar",
                Wert = 1
            }
        };

            var liste = Mapper.HoleAlleFuerFilter(parameter, filterlist);
            return _ErstelleSpaltenliste(liste);
        }

        private ObservableCollection<string> _ErstelleSpaltenliste(IEnumerable<Aein> einstellungen)
        {
            // Each record's aein_spalten is split on commas, empty pieces are dropped and the rest
            // trimmed, so "A, B,,C" yields A, B and C; duplicates across records are kept.
            var spalten = einstellungen.SelectMany(x => x.aein_spalten.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)).Select(y => y.Trim());
            return new ObservableCollection<string>(spalten);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<string> HolePflichtAttributeFuer(ServerParameter parameter, string kontext)
        {
            // Throws ArgumentNullException for a null parameter or an empty kontext before any
            // query runs.
            _PruefeParameter(parameter, kontext);

            var liste = Mapper.HoleAlleFuerFilter(parameter, _ErstelleFilterFuerPflichtfelder(kontext));
            return _ErstelleSpaltenliste(liste);
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<string> HoleSchluessellisteFuer(ServerParameter parameter, string kontext, IList<string> feldnamen)
        {
            _PruefeParameter(parameter, kontext);
            // No field names means no query and an empty result.
            if (feldnamen == null || !feldnamen.Any())
                return new ObservableCollection<string>();

            var liste = Mapper.HoleAlleFuerFilter(parameter, _ErstelleFilterFuerFeldnamen(kontext, feldnamen));
            if (liste == null || !liste.Any())
                return new ObservableCollection<string>();

            var schluessel = new ObservableCollection<string>();
            foreach (var aein in liste)
            {
                // The result holds the aein_attribut of each matching record, not the requested
                // field names.
                schluessel.Add(aein.aein_attribut);
            }

            return schluessel;
        }

        private void _PruefeParameter(ServerParameter serverparameter, string kontext)
        {
            if (serverparameter == null)
                throw new ArgumentNullException("serverparameter");
            if (string.IsNullOrEmpty(kontext))
                throw new ArgumentNullException("kontext");
        }

        /// <summary>
        /// Requires the mandatory, visible and editable flags to be 1 and the kontext to match.
        /// </summary>
        private List<Filterkriterium> _ErstelleFilterFuerPflichtfelder(string kontext)
        {
            return new List<Filterkriterium>
        {
            new Filterkriterium
            {
                Filtertyp = Filtertyp.Statisch,
                Operator = Operator.Gleich,
                Tabellenfeld = "aein_istPflichtfeld",
                Wert = 1
            },
            new Filterkriterium()
            {
                Filtertyp = Filtertyp.Statisch,
                Operator = Operator.Gleich,
                Tabellenfeld = "aein_istSichtbar",
                Wert = 1
            },
            new Filterkriterium
            {
                Filtertyp = Filtertyp.Statisch,
                Operator = Operator.Gleich,
                Tabellenfeld = "aein_istEditierbar",
                Wert = 1
            },
            new Filterkriterium
            {
                Filtertyp = Filtertyp.Statisch,
                Operator = Operator.Gleich,
                Tabellenfeld = "aein_kontext",
                Wert = kontext
            }
        };
        }

        /// <summary>
        /// Each field name is trimmed and wrapped as %name% for a Like test on aein_spalten, so it
        /// matches as a substring: Preis also matches a list containing VkPreis. These criteria are
        /// nested under the kontext criterion through FilterListe.
        /// </summary>
        private List<Filterkriterium> _ErstelleFilterFuerFeldnamen(string kontext, IList<string> feldnamen)
        {
            return new List<Filterkriterium>
        {
            new Filterkriterium
            {
                Filtertyp = Filtertyp.Statisch,
                Operator = Operator.Gleich,
                Tabellenfeld = "aein_kontext",
                Wert = kontext,
                FilterListe = feldnamen.Select(feld => new Filterkriterium
                {
                    Filtertyp = Filtertyp.Dynamisch,
                    Operator = Operator.Like,
                    Tabellenfeld = "aein_spalten",
                    Wert = "%" + feld.Trim() + "%"
                }).ToList()
            }
        };
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public ObservableCollection<Aein> HoleMerkmaleFuer(ServerParameter parameter, string bezeichnung)
        {
            try
            {
                return Mapper.HoleMerkmaleFuer(parameter, bezeichnung);
            }
            catch (Exception ex)
            {
                // The exception is logged with the caller's UserId, or with empty text when no
                // parameter was given, then rethrown unchanged by throw; HoleMarktplaetzeAnzeigen
                // follows the same pattern.
                LogSchreiber.SchreibeException(ex,parameter == null ? string.Empty : parameter.UserId,"IPOS");
                throw;
            }
        }

        [System.ServiceModel.OperationBehavior(Impersonation = System.ServiceModel.ImpersonationOption.Allowed)]
        public bool HoleMarktplaetzeAnzeigen(ServerParameter parameter)
        {
            try
            {
                return Mapper.HoleMarktplaetzeAnzeigen(parameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex,parameter == null ? string.Empty : parameter.UserId,"IPOS");
                throw;
            }
        }      
    }
}
