/*
 * Checks and normalizes a manual distribution typed into Vert.vert_bez, such as
 * "G:S:1,2G:M:2,3F:5". Each G: segment assigns stores to one size, and an optional single F:
 * segment lists remainder stores. VerteilungErstellen first uppercases the markers and parses the
 * text into a FilialVerteilung. It then looks up every named store through IFiliService and either
 * returns an error naming unknown stores or writes the normalized result back into the same Vert.
 * Parse errors surface as exceptions, which VerteilungErstellen catches, logs and turns into one
 * generic error.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Resourcen;

namespace Implementationen
{
    public class ManuelleVerteilungPruefer : IManuelleVerteilungPruefer
    {
        /// <summary>
        /// Store lookup used to check that every parsed store number exists and to fetch store
        /// keys.
        /// </summary>
        private readonly IFiliService _FiliService;

        /// <summary>
        /// Parameterless construction uses FiliImplementation; the other constructor lets a
        /// different IFiliService be injected.
        /// </summary>
        public ManuelleVerteilungPruefer()
            : this(new FiliImplementation())
        {
        }

        public ManuelleVerteilungPruefer(IFiliService filiService)
        {
            _FiliService = filiService;
        }

        /// <summary>
        /// Mutates element in place; on success the returned FehlerObjekt has no entries added,
        /// otherwise it holds exactly one error.
        /// </summary>
        public FehlerObjekt VerteilungErstellen(ServerParameter parameter, Vert element)
        {
            var fehler = new FehlerObjekt();
            try
            {
                // Must run before parsing, because the splits below match only the uppercase
                // markers "G:" and "F:".
                _ErsetzeKleineGroessenUndFilialTrennerMitGrossen(element);

                FilialVerteilung ergebnis = _ZerlegeEingabe(element);
                if (ergebnis == null)
                {
                    throw new Exception("ManuelleVerteilungPruefer: String konnte nicht zerlegt werden: " + element.vert_bez);
                }

                // Store numbers are joined as text because the lookup filter below takes one
                // comma-separated value.
                string filialNummern = string.Join(",", ergebnis.AlleFilialNummern);
                var filialen = _ErmittleExistierendeFilialen(parameter, filialNummern);
                // Unknown stores are returned as an error directly, without an exception and so
                // without a log entry.
                var fehlendeFilialen = _ErmittleUnbekannteFilialen(filialNummern, filialen);

                if (fehlendeFilialen.Any())
                {
                    return _ErzeugeUnbekannteFilialnummernFehler(fehlendeFilialen);
                }

                // Reached only when every parsed store number was found by the lookup.
                _FuelleVerteilungElement(element, ergebnis, filialen);
            }
            catch (Exception ex)
            {
                // Any failure in parsing, number conversion or lookup lands here; the exception is
                // passed to LogSchreiber together with the input text.
                LogSchreiber.SchreibeLogEintrag(
                    LogLevel.ERROR,
                    "ManuelleVerteilungPruefer/Eingabe:" + element.vert_bez,
                    parameter.UserId,
                    "IPOS",
                    ex);

                string meldung = StaticsResourcen.Resourcen["VerteilungNichtMoeglich"];

                fehler.Add(new Fehler
                {
                    Fehlernummer = FehlerNummer.FehlerInVerteilungWirdNichtAkzeptiert,
                    Fehlermeldung = meldung,
                    Anzeigetext = meldung
                });
            }

            return fehler;
        }

        /// <summary>
        /// Throws on any malformed input. Example for "G:S:1,2G:M:2,3F:5": remainder [5], sizes
        /// S=[1,2] and M=[2,3], all stores [1,2,3,5], and the rebuilt string equals the input.
        /// </summary>
        private static FilialVerteilung _ZerlegeEingabe(Vert element)
        {
            if (!_PruefeAufManuelleVerteilung(element))
            {
                throw new Exception("Eingabe beginnt nicht mit G: oder F:");
            }

            var ergebnis = _ErstelleFilialVerteilung();

            var gesamteListeFilialStrings = new List<string>();
            var filialNummernFuerRestVerteilung = new List<string>();
            // Splitting on "F:" yields one part without a remainder segment and two parts with
            // one; for input that starts with "F:" the first part is empty.
            var groessenUndFilialTeil = element.vert_bez.Split(new[] { "F:" }, StringSplitOptions.None);
            if (groessenUndFilialTeil.Count() > 2)
            {
                throw new Exception("Es sind mehrere F: in dem String vorhanden");
            }

            if (groessenUndFilialTeil.Count() == 2)
            {
                // Empty entries are dropped, so "F:5,,6" gives ["5","6"].
                filialNummernFuerRestVerteilung = _ZerlegeFilialTeil(groessenUndFilialTeil[1]);
                gesamteListeFilialStrings.AddRange(filialNummernFuerRestVerteilung);
                // int.Parse runs here already, so a non-numeric remainder entry fails before the
                // size part is parsed.
                ergebnis.FilialNummerFuerRestVerteilung.AddRange(_PruefeFilialNummernAufZahl(gesamteListeFilialStrings));
            }

            // Also appends every size's store strings to gesamteListeFilialStrings, so that list
            // then covers remainder and size stores alike.
            ergebnis.Groessen = _ErmittleFilialenProGroesse(groessenUndFilialTeil[0], gesamteListeFilialStrings);

            // Runs after the size part has been parsed, so duplicates across sizes and the
            // remainder are removed together.
            gesamteListeFilialStrings = _EntferneLeereUndDoppelteFilialNummern(gesamteListeFilialStrings);
            ergebnis.AlleFilialNummern = _PruefeFilialNummernAufZahl(gesamteListeFilialStrings);
            // Store 0 is rejected even though it would parse as a number.
            _PruefeFilialNummernAufFiliale0(ergebnis.AlleFilialNummern);
            // Rebuilt from the original remainder strings, which have not been deduplicated.
            ergebnis.FilialNummerFuerRestVerteilung = _PruefeFilialNummernAufZahl(filialNummernFuerRestVerteilung);
            ergebnis.Verteilungsstring = _ErstelleBereinigtenEingabeverteilungsString(ergebnis);

            return ergebnis;
        }

        private static void _PruefeFilialNummernAufFiliale0(List<int> alleFilialNummern)
        {
            if (alleFilialNummern.Any(x => x == 0))
            {
                throw new Exception("Filiale 0 unzulässig");
            }
        }

        /// <summary>
        /// Only the remainder stores go into vert_filialen and vert_filialkeys; the per-size
        /// assignment survives only in the rebuilt vert_bez text.
        /// </summary>
        private static void _FuelleVerteilungElement(Vert element, FilialVerteilung ergebnis, IEnumerable<Fili> filialen)
        {
            // vert_vert is reset to 0 for every manual distribution.
            element.vert_vert = 0;
            element.vert_bez = ergebnis.Verteilungsstring;

            element.vert_filialen = string.Join(",", ergebnis.FilialNummerFuerRestVerteilung);

            // Keys come from the fetched stores whose number is in the remainder list, in the
            // order the lookup returned them.
            element.vert_filialkeys = string.Join(
                ",",
                filialen.Where(x => ergebnis.FilialNummerFuerRestVerteilung.Contains((int)x.fili_fili)).Select(x => x.fili_key_fili));

            element.Status = ElementStatus.NeuAngelegt;
        }

        /// <summary>
        /// The message lists the missing numbers comma-separated after the resource text, e.g. ":
        /// 7,9".
        /// </summary>
        private FehlerObjekt _ErzeugeUnbekannteFilialnummernFehler(IEnumerable<string> fehlendeFilialen)
        {
            return new FehlerObjekt(
                new List<Fehler>
                {
                    new Fehler
                    {
                        Fehlernummer = FehlerNummer.FehlerInVerteilungWirdNichtAkzeptiert,
                        Fehlermeldung =
                            $"{StaticsResourcen.Resourcen["VerteilungNichtMoeglichUnbekannteFilialen"]}: {string.Join(",", fehlendeFilialen)}"
                    }
                });
        }

        /// <summary>
        /// Replaces the lowercase markers anywhere in the text, not only at the start.
        /// </summary>
        private void _ErsetzeKleineGroessenUndFilialTrennerMitGrossen(Vert element)
        {
            element.vert_bez = element.vert_bez.Replace("g:", "G:").Replace("f:", "F:");
        }

        /// <summary>
        /// Has a side effect: the store strings of every size are appended to
        /// gesamteListeFilialStrings.
        /// </summary>
        private static Dictionary<string, List<int>> _ErmittleFilialenProGroesse(string eingabe, List<string> gesamteListeFilialStrings)
        {
            IEnumerable<string> stringEingabeListeGroessen = _ZerlegeGroessenTeil(eingabe);

            return _ErmittleVerteilungDerGroessen(stringEingabeListeGroessen, gesamteListeFilialStrings);
        }

        /// <summary>
        /// Empty entries from doubled or trailing commas are dropped.
        /// </summary>
        private static List<string> _ZerlegeFilialTeil(string eingabe)
        {
            return eingabe.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// Empty parts are kept here; for "G:S:1" the result is ["", "S:1"], and the empty leading
        /// part is skipped later.
        /// </summary>
        private static IEnumerable<string> _ZerlegeGroessenTeil(string eingabe)
        {
            return eingabe.Split(new[] { "G:" }, StringSplitOptions.None).ToList();
        }

        private static FilialVerteilung _ErstelleFilialVerteilung()
        {
            return new FilialVerteilung
            {
                Groessen = new Dictionary<string, List<int>>(),
                FilialNummerFuerRestVerteilung = new List<int>(),
                AlleFilialNummern = new List<int>()
            };
        }

        /// <summary>
        /// Each non-empty segment must have the form size:stores, e.g. "S:1,2" gives key "S" and
        /// list [1,2]; a repeated size keeps only its last list.
        /// </summary>
        private static Dictionary<string, List<int>> _ErmittleVerteilungDerGroessen(IEnumerable<string> stringEingabeListeGroessen, List<string> gesamteListeFilialStrings)
        {
            var ergebnis = new Dictionary<string, List<int>>();

            foreach (string eingabeGroesse in stringEingabeListeGroessen)
            {
                if (!string.IsNullOrEmpty(eingabeGroesse))
                {
                    // A segment such as "S:1:2" gives three parts and is rejected, as is a segment
                    // without a colon.
                    var groesseMitFilialen = eingabeGroesse.Split(':');
                    if (groesseMitFilialen.Count() != 2)
                    {
                        throw new Exception("Keine oder mehrere Größen angegeben.");
                    }

                    // Only the size is trimmed; int.Parse accepts surrounding spaces in the store
                    // numbers.
                    var groesse = groesseMitFilialen[0].Trim();

                    if (string.IsNullOrEmpty(groesse))
                    {
                        throw new Exception("Leere Größe angegeben.");
                    }

                    var stringEingabeListeFilialen = groesseMitFilialen[1];
                    // A size with no stores, such as "S:", yields an empty list rather than an
                    // error.
                    var filialeStrings = stringEingabeListeFilialen.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    var anzahlZahlen = _PruefeFilialNummernAufZahl(filialeStrings);
                    // Raw strings are added after the int.Parse above succeeded, so only numeric
                    // entries reach the combined list.
                    gesamteListeFilialStrings.AddRange(filialeStrings);

                    ergebnis[groesse] = anzahlZahlen;
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// Checked after the lowercase markers were replaced, so input starting with "g:" or "f:"
        /// also passes.
        /// </summary>
        private static bool _PruefeAufManuelleVerteilung(Vert element)
        {
            return element.vert_bez.StartsWith("F:") || element.vert_bez.StartsWith("G:");
        }

        /// <summary>
        /// Sorting is textual, so "10" comes before "2". Distinct then removes exact text
        /// duplicates, and the input list is changed in place.
        /// </summary>
        private static List<string> _EntferneLeereUndDoppelteFilialNummern(List<string> listeFilialNummern)
        {
            listeFilialNummern.RemoveAll(x => x == "");
            listeFilialNummern.Sort();
            return listeFilialNummern.Distinct().ToList();
        }

        /// <summary>
        /// Throws FormatException on non-numeric text and OverflowException on values outside int.
        /// </summary>
        private static List<int> _PruefeFilialNummernAufZahl(IEnumerable<string> pruefListe)
        {
            return pruefListe.Select(int.Parse).ToList();
        }

        /// <summary>
        /// Writes each size as "G:key:stores" in the dictionary's enumeration order, with the F:
        /// segment appended when HatElemente holds for the remainder list.
        /// </summary>
        private static string _ErstelleBereinigtenEingabeverteilungsString(FilialVerteilung verteilung)
        {
            string ergebnis = string.Empty;
            foreach (var groesse in verteilung.Groessen)
            {
                ergebnis += "G:" + groesse.Key + ":" + string.Join(",", groesse.Value);
            }

            if (verteilung.FilialNummerFuerRestVerteilung.HatElemente())
            {
                ergebnis += "F:" + string.Join(",", verteilung.FilialNummerFuerRestVerteilung);
            }

            return ergebnis;
        }

        /// <summary>
        /// Fetches, in one query, only the stores whose fili_fili appears in the comma-separated
        /// list.
        /// </summary>
        private ObservableCollection<Fili> _ErmittleExistierendeFilialen(ServerParameter parameter, string filialNummern)
        {
            // Empty when the input named no store at all, e.g. "G:" or "F:", which ends in the
            // generic error.
            if (string.IsNullOrEmpty(filialNummern))
            {
                throw new Exception("Es konnten keine Filialnummern aus der Eingabe ausgelesen werden.");
            }

            return _FiliService.HoleAlleFuerFilter(
                parameter,
                Filterkriterium.FilterkriterienFuer(
                    Filtertyp.Und,
                    Operator.SelectIn,
                    "fili_fili",
                    filialNummern));
        }

        /// <summary>
        /// Returns each listed number that matches no fetched store's fili_fili; the input comes
        /// from joined ints, so decimal.Parse always succeeds here.
        /// </summary>
        private static List<string> _ErmittleUnbekannteFilialen(string filialNummern, IEnumerable<Fili> filialen)
        {
            return
                filialNummern.Split(',').Where(x => filialen.All(y => y.fili_fili != decimal.Parse(x))).
                    ToList();
        }
    }
}
