/*
 * Saves and searches distribution records (Vert). A new record gets its key from a key generator
 * before the base class saves it. A new manual record is first matched by name, so an existing
 * one's key is returned instead of a second record. A new non-manual record is rejected when its
 * number is 0 or already used. Search texts starting with G: or F:, in either letter case, create
 * or reuse such a manual record. Other texts query non-manual records by number or name, and each
 * hit is turned into a VertSuche. Most failures are logged and returned as error results rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using ElvoNex.Tools;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementsMustBeginWithUpperCaseLetter", Justification = "exakter Tabellenname.")]
    public class VertImplementation : ImplementationenBasis<Vert, IVertMapper>, IVertService, ISucheImplementation
    {
        /// <summary>
        /// Used only for new manual distributions, after no record with the same name was found.
        /// </summary>
        private readonly IManuelleVerteilungPruefer _ManuelleVerteilungPruefer;
        private readonly ISchluesselGenerator _SchluesselGenerator;

        public VertImplementation()
            : this(new VertMapper(), new SchluesselGenerator("vert"), new ManuelleVerteilungPruefer())
        { }

        public VertImplementation(IVertMapper mapper, ISchluesselGenerator schluesselGenerator, IManuelleVerteilungPruefer verteilungErsteller)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
            _ManuelleVerteilungPruefer = verteilungErsteller;
        }

        /// <summary>
        /// This constructor always uses a new default checker; only the mapper, session factory and
        /// key generator can be injected.
        /// </summary>
        public VertImplementation(IVertMapper mapper, IDbSessionFactory sessionFactory, ISchluesselGenerator schluesselGenerator)
            : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = schluesselGenerator;
            _ManuelleVerteilungPruefer = new ManuelleVerteilungPruefer();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Speichere(ServerParameter parameter, Vert element)
        {
            try
            {
                // Only new records take the special path; changed records go straight to the base
                // save.
                if (element.Status == ElementStatus.NeuAngelegt)
                {
                    return _SpeichereNeueVerteilung(parameter, element);
                }

                return base.Speichere(parameter, element);
            }
            catch (Exception ex)
            {
                // parameter may be null here, so the user id falls back to an empty string for the
                // log.
                string benutzer = parameter == null ? string.Empty : parameter.UserId;
                LogSchreiber.SchreibeException(ex, benutzer, "VertImplementation");
                return new FehlerObjekt(FehlerNummer.Systemfehler);
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Vert> HolleAlleNichtManuelle(ServerParameter parameter)
        {
            // Filters on vert_manuelle_eingabe equal to 0, so only records not entered manually
            // are returned.
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.UND, Operator.Gleich, "vert_manuelle_eingabe", 0));
        }

        private FehlerObjekt _SpeichereNeueVerteilung(ServerParameter parameter, Vert element)
        {
            if (element.vert_manuelle_eingabe)
            {
                // Looks up existing records by name alone. If one exists, its key is returned in
                // EingefuegterSchluessel with no error, and nothing is saved.
                var alleManuellenVerteilungen = Mapper.HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.UND, Operator.Gleich, EigenschaftenVert.vert_bez, element.vert_bez));
                if (alleManuellenVerteilungen.HatElemente())
                {
                    return new FehlerObjekt
                    {
                        EingefuegterSchluessel = alleManuellenVerteilungen.First().vert_key_vert.ToString(CultureInfo.InvariantCulture)
                    };
                }
                // Runs only when no record with this name exists; an error from the checker stops
                // the save.
                var verteilungErstellt = _ManuelleVerteilungPruefer.VerteilungErstellen(parameter, element);
                if (verteilungErstellt.HatFehler())
                {
                    return verteilungErstellt;
                }
            }
            else
            {
                // A number of 0 counts as taken, so a non-manual record without a number is
                // rejected with the translated KennzeichenVergeben message.
                if (_IstVerteilungsnummerVorhanden(parameter, element.vert_vert))
                {
                    return new FehlerObjekt(_Uebersetze(parameter.Sprache, "KennzeichenVergeben"), null, FehlerNummer.Unbestimmt);
                }
            }

            // Both kinds of new record get their key here, before the base save.
            var resultat = _TrageNeuenSchluesselEin(parameter, element);

            if (resultat == null || resultat.HatFehler())
            {
                return resultat;
            }

            // The base save's result is added to the object that already carries the new key, and
            // that combined object is returned.
            resultat.AddRange(base.Speichere(parameter, element));
            return resultat;
        }

        protected FehlerObjekt _TrageNeuenSchluesselEin(ServerParameter parameter, Vert element)
        {
            // For records that are not new, it returns an empty error object and leaves the key
            // untouched. The only caller in this class passes new records only.
            if (element.Status != ElementStatus.NeuAngelegt)
            {
                return new FehlerObjekt();
            }

            try
            {
                // The key is written straight into the element, so it stays set even if the later
                // base save fails.
                element.vert_key_vert = _SchluesselGenerator.HoleSchluesselFuer(parameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                // A generator failure becomes an error result carrying the exception message
                // instead of a throw.
                return new FehlerObjekt(ex.Message, null, FehlerNummer.Unbestimmt);
            }

            return new FehlerObjekt { EingefuegterSchluessel = element.vert_key_vert.ToString(CultureInfo.InvariantCulture) };
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt HoleNeueVerteilungsnummer(ServerParameter parameter)
        {
            var fehlerObjekt = new FehlerObjekt();

            try
            {
                // Example: a last number of 41 yields "42" in EingefuegterSchluessel. On failure
                // the message is added to the returned object instead.
                var kennzeichen = Mapper.HoleLetzteVerteilungsnummer(parameter) + 1;
                fehlerObjekt.EingefuegterSchluessel = kennzeichen.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeLogEintrag(LogLevel.Fehler, ex.ToString(), parameter.UserId, "IPOS");
                fehlerObjekt.Add(ex.Message, null);
            }

            return fehlerObjekt;
        }

        private bool _IstVerteilungsnummerVorhanden(ServerParameter serverParameter, int verteilungsnummer)
        {
            if (verteilungsnummer == 0)
            {
                return true;
            }

            var filterListe = _ErstelleFilterFuerVerteilung(verteilungsnummer);

            var vert = HoleAlleFuerFilter(serverParameter, filterListe).FirstOrDefault();
            return (vert != null);
        }

        private IList<Filterkriterium> _ErstelleFilterFuerVerteilung(int verteilungsnummer)
        {
            return new List<Filterkriterium>()
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, EigenschaftenVert.vert_vert, verteilungsnummer)
            };
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer,
            GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "")
        {
            try
            {
                // Texts starting with G:, F:, g: or f: create or reuse a manual distribution named
                // by the whole text, prefix included; all other texts run a normal search.
                if (SucheIstManuelleVerteilung(suchText))
                {
                    return _SucheOderErstelleManuelleVerteilung(parameter, suchText);
                }

                return _SucheVerteilung(parameter, suchText);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, parameter.UserId, "IPOS");
                // Any failure, including one from the save path, becomes a failure result with the
                // localized VorgangFehlgeschlagen text.
                return Ergebnis<ObservableCollection<IAbbildung>>.Fehlschlag(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"], null);
            }
        }

        private Ergebnis<ObservableCollection<IAbbildung>> _SucheVerteilung(ServerParameter parameter, string suchText)
        {

            var gefundeneVerts = HoleAlleFuerFilter(parameter, _ErstelleFilter(suchText));
            // With no hits, an empty collection is returned directly.
            if (!gefundeneVerts.Any())
            {
                return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(new ObservableCollection<IAbbildung>(gefundeneVerts));
            }

            var ergebnis = new ObservableCollection<VertSuche>();

            foreach (var gefundeneVert in gefundeneVerts)
            {
                // Each hit is copied into a VertSuche holding only the key, number, name, branches
                // and manual flag.
                ergebnis.Add(_WandleVertInSuche(gefundeneVert));
            }

            return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(new ObservableCollection<IAbbildung>(ergebnis));
        }

        private Ergebnis<ObservableCollection<IAbbildung>> _SucheOderErstelleManuelleVerteilung(ServerParameter parameter, string suchText)
        {
            // The whole search text becomes the name. Speichere then either reuses an existing
            // record with that name or creates a new key for it.
            var verteilung = new Vert
            {
                vert_bez = suchText,
                vert_manuelle_eingabe = true,
                Status = ElementStatus.NeuAngelegt
            };

            var speicherFehler = Speichere(parameter, verteilung);
            if (speicherFehler.HatFehler())
            {
                return Ergebnis<ObservableCollection<IAbbildung>>.Fehlschlag(speicherFehler, null);
            }
            // The key comes back as text in EingefuegterSchluessel, for a reused record as well as
            // a new one, and is parsed back into the item returned.
            verteilung.vert_key_vert = int.Parse(speicherFehler.EingefuegterSchluessel);

            var kollektion = new ObservableCollection<IAbbildung> { _WandleVertInSuche(verteilung) };
            return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(kollektion);
        }

        private VertSuche _WandleVertInSuche(Vert vert)
        {
            return new VertSuche
            {
                vert_manuelle_eingabe = vert.vert_manuelle_eingabe,
                vert_key_vert = vert.vert_key_vert,
                vert_vert = vert.vert_vert,
                vert_bez = vert.vert_bez,
                vert_filialen = vert.vert_filialen
            };
        }

        private IList<Filterkriterium> _ErstelleFilter(string suchText)
        {
            // The normal search always excludes manual records.
            var list = new List<Filterkriterium>()
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.UND, Operator.Gleich, "vert_manuelle_eingabe", 0)
            };
            
            // A null or empty text adds no further condition, so all non-manual records are
            // returned.
            if (!string.IsNullOrEmpty(suchText))
            {
                // Number and name are each matched with Like and marked ODER. They are nested
                // together inside one criterion that is added next to the manual-record criterion.
                var filter = new Filterkriterium
                {
                    FilterListe = new List<Filterkriterium>
                    {
                        new Filterkriterium
                        {
                            Filtertyp = Filtertyp.ODER,
                            Operator = Operator.Like,
                            Tabellenfeld = EigenschaftenVert.vert_vert.ToString(),
                            Wert = suchText
                        },
                        new Filterkriterium
                        {
                            Filtertyp = Filtertyp.ODER,
                            Operator = Operator.Like,
                            Tabellenfeld = EigenschaftenVert.vert_bez.ToString(),
                            Wert = suchText
                        }
                    }
                };

                list.Add(filter);
            }

            return list;
        }

        public bool SucheIstManuelleVerteilung(string suchText)
        {
            // The prefix check is case-sensitive, which is why both letter cases are listed. A
            // null text throws here, which HoleSuchergebnisFuer catches and reports as a failure.
            return suchText.StartsWith("G:") ||
                    suchText.StartsWith("F:") ||
                    suchText.StartsWith("f:") ||
                    suchText.StartsWith("g:");
        }
    }
}
