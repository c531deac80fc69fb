/*
 * Turns a customer search input into a list of filter criteria over customer and address columns.
 * Each call stores the server parameter and input in fields, builds a new list of standard
 * criteria and then appends criteria for every filled input in a fixed order. The private steps
 * share these fields and need that order. Postcode ranges are handed to an injected adjuster that
 * appends to the same list, and the name is matched against two address columns as one nested
 * group.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Stammdaten;

namespace Implementationen
{
    public class StKundSucheFilterErsteller : IStKundSucheFilterErsteller
    {
        /// <summary>
        /// Injected so the postcode handling can be replaced; the parameterless constructor uses
        /// PlzSuchfilterAnpasser.
        /// </summary>
        private readonly IPlzSuchfilterAnpasser _PlzSuchfilterAnpasser;

        private List<Filterkriterium> _Filter;
        private ServerParameter _ServerParameter;
        private StKundSuche _StKundSuche;

        public StKundSucheFilterErsteller()
            : this(
                  new PlzSuchfilterAnpasser())
        {
        }

        public StKundSucheFilterErsteller(IPlzSuchfilterAnpasser plzSuchfilterAnpasser)
        {
            _PlzSuchfilterAnpasser = plzSuchfilterAnpasser;
        }

        public IList<Filterkriterium> ErstelleFilterAus(ServerParameter serverParameter,
            StKundSuche stKundSuchParameter)
        {
            _SpeichereParameter(serverParameter, stKundSuchParameter);
            _SetzeStandardFilter();
            _ErweitereDenFilterUmDieEingaben();
            return _Filter;
        }

        private void _SpeichereParameter(ServerParameter serverParameter, StKundSuche stKundSuchParameter)
        {
            _ServerParameter = serverParameter;
            _StKundSuche = stKundSuchParameter;
        }

        /// <summary>
        /// Restricts every search to the parameter's client, customer numbers above 0, undeleted
        /// customers and the main address of the customer address type, with the enum values passed
        /// as byte and short. _ServerParameter must not be null here, since Mandant is read
        /// directly.
        /// </summary>
        private void _SetzeStandardFilter()
        {
            _Filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.Gleich,
                    "kund_mandant",
                    _ServerParameter.Mandant),
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.GroesserAls,
                    "kund_kund",
                    0),
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.IstNull,
                    "kund_deldat",
                    null),
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.Gleich,
                    "adre_typ",
                    (byte)AdressenTyp.KundenAdresseTyp),
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.Gleich,
                    "adre_ansart",
                    (short)AnsprechpartnerArt.Hauptadresse)
            };
        }

        private void _ErweitereDenFilterUmDieEingaben()
        {
            // A null input leaves only the five standard criteria.
            if (_StKundSuche == null)
            {
                return;
            }

            _BeruecksichtigeDieKundenNummern();
            _BeruecksichtigeDieKundenKurzbezeichnung();
            _BeruecksichtigeDenNamen();
            _BeruecksichtigeDasLand();
            _BeruecksichtigeDiePostleitzahl();
            _BeruecksichtigeDenOrt();
            _BeruecksichtigeDieStrasse();
            _BeruecksichtigeDieEmail();
        }

        private void _BeruecksichtigeDieKundenNummern()
        {
            // Each bound is used only when it is above 0, so 0 leaves that side open. Example: Von
            // 100 and Bis 0 add only kund_kund >= 100.
            if (_StKundSuche.KundKundVon > 0)
            {
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.GroesserGleich,
                    "kund_kund",
                    _StKundSuche.KundKundVon));
            }
            if (_StKundSuche.KundKundBis > 0)
            {
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.KleinerGleich,
                    "kund_kund",
                    _StKundSuche.KundKundBis));
            }
        }

        private void _BeruecksichtigeDieKundenKurzbezeichnung()
        {
            if (!string.IsNullOrEmpty(_StKundSuche.KundKurzBez))
            {
                _FuegeLikeFilterHinzuFuer("kund_kurz", _StKundSuche.KundKurzBez);
            }
        }

        private void _BeruecksichtigeDenNamen()
        {
            if (!string.IsNullOrEmpty(_StKundSuche.Name))
            {
                // Both name columns use the same converted text, computed once.
                var suchPlatzhalter = _StKundSuche.Name.ErsetzeSuchplatzhalter();
                var filterKriteriumName = Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.OderInKlammer,
                    Operator.Like,
                    "adre_name1",
                    suchPlatzhalter);
                var filterKriteriumName2 = Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.OderInKlammer,
                    Operator.Like,
                    "adre_name2",
                    suchPlatzhalter);
                // The two OderInKlammer Like criteria on adre_name2 and adre_name1 are wrapped in
                // one criterion and added as a single entry, keeping them together among the Und
                // criteria. The wrapper's own Filtertyp is left unset.
                var filterListe = new Filterkriterium
                {
                    FilterListe = new List<Filterkriterium>
                    {
                        filterKriteriumName2,
                        filterKriteriumName
                    }
                };
                _Filter.Add(filterListe);
            }
        }

        private void _BeruecksichtigeDasLand()
        {
            // The country is compared with Gleich and taken as entered, without placeholder
            // conversion.
            if (!string.IsNullOrEmpty(_StKundSuche.Land))
            {
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.Gleich,
                    "adre_land",
                    _StKundSuche.Land));
            }
        }

        private void _BeruecksichtigeDiePostleitzahl()
        {
            // The adjuster runs when at least one bound is filled, for example PlzVon "10000" with
            // an empty PlzBis. It gets the IposNl flag from the parameter and adds its criteria to
            // _Filter directly.
            if (string.IsNullOrEmpty(_StKundSuche.PlzVon) && string.IsNullOrEmpty(_StKundSuche.PlzBis))
            {
                return;
            }

            _PlzSuchfilterAnpasser.ErstelleFilter(
                _Filter,
                _ServerParameter.IposNl,
                _StKundSuche.PlzVon,
                _StKundSuche.PlzBis);
        }

        private void _BeruecksichtigeDenOrt()
        {
            if (!string.IsNullOrEmpty(_StKundSuche.Ort))
            {
                _FuegeLikeFilterHinzuFuer("adre_ort", _StKundSuche.Ort);
            }
        }

        private void _BeruecksichtigeDieStrasse()
        {
            if (!string.IsNullOrEmpty(_StKundSuche.Strasse))
            {
                _FuegeLikeFilterHinzuFuer("adre_strasse", _StKundSuche.Strasse);
            }
        }

        private void _BeruecksichtigeDieEmail()
        {
            if (!string.IsNullOrEmpty(_StKundSuche.Email))
            {
                _FuegeLikeFilterHinzuFuer("adre_email", _StKundSuche.Email);
            }
        }

        /// <summary>
        /// Converts the raw input with ErsetzeSuchplatzhalter and adds an Und Like criterion. Every
        /// text input except country and name goes through here.
        /// </summary>
        private void _FuegeLikeFilterHinzuFuer(string feld, string eingabe)
        {
            var suchfilter = eingabe.ErsetzeSuchplatzhalter();
            _Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, feld, suchfilter));
        }
    }
}
