/*
 * Builds the filter list for the personnel search. Each call stores its inputs in fields and
 * starts a fresh list with fixed criteria: the current client, a positive personnel number, no
 * deletion date, the personnel address type and the main address. It then appends one criterion
 * for each filled search field. Numeric bounds are added only when they are above zero and text
 * fields only when they are not empty. Land is compared for equality, and the other text fields
 * are matched with Like after ErsetzeSuchplatzhalter. The name is matched against either name
 * field through a nested Oder group.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class StPersSucheFilterErsteller : IStPersSucheFilterErsteller
    {
        /// <summary>
        /// Created again on every ErstelleFilterAus call, so criteria never carry over from an
        /// earlier search.
        /// </summary>
        private List<Filterkriterium> _Filter;
        private ServerParameter _ServerParameter;
        private StPersSuchParameter _StPersSuchParameter;

        public IList<Filterkriterium> ErstelleFilterAus(ServerParameter serverParameter, StPersSuchParameter stPersSuchParameter)
        {
            // Must run before _SetzeStandardFilter, which reads the client number from the stored
            // server parameter.
            _SpeichereParameter(serverParameter, stPersSuchParameter);
            _SetzeStandardFilter();
            _ErweitereDenFilterUmDieEingaben();
            return _Filter;
        }

        private void _SpeichereParameter(ServerParameter serverParameter, StPersSuchParameter stPersSuchParameter)
        {
            _ServerParameter = serverParameter;
            _StPersSuchParameter = stPersSuchParameter;
        }
    
        private void _SetzeStandardFilter()
        {
            _Filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.Gleich, nameof(StPersAuswahl.pers_mandant), _ServerParameter.Mandant),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.GroesserAls, nameof(StPersAuswahl.pers_pers), 0),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.IstNull, nameof(StPersAuswahl.pers_deldat), null),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.Gleich, nameof(StPersAuswahl.adre_typ), (byte) 4), //Untergruppe 1 Personaladressen (gleich)
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.Gleich, nameof(StPersAuswahl.adre_ansart), (short) AnsprechpartnerArt.Hauptadresse), //Anschrift1 (Standard- Adresse)
            };
        }
        
        private void _ErweitereDenFilterUmDieEingaben()
        {
            // Without search input, only the standard criteria are returned.
            if (_StPersSuchParameter == null) return;
            _BeruecksichtigeDieLieferantenNummern();
            _BeruecksichtigeDieLieferantenKurzbezeichnung();
            _BeruecksichtigeDenNamen();
            _BeruecksichtigeDasLand();
            _BeruecksichtigeDiePostleitzahl();
            _BeruecksichtigeDenOrt();
            _BeruecksichtigeDieStrasse();
            _BeruecksichtigeDieEmail();
        }

        private void _BeruecksichtigeDieLieferantenNummern()
        {
            // A value of zero or below means there is no bound. Example: PersPersVon = 100 and
            // PersPersBis = 0 add only pers_pers >= 100, next to the standard pers_pers > 0.
            if (_StPersSuchParameter.PersPersVon > 0)
            {
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.GroesserGleich, nameof(StPersAuswahl.pers_pers), _StPersSuchParameter.PersPersVon));
            }

            if (_StPersSuchParameter.PersPersBis > 0)
            {
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.KleinerGleich, nameof(StPersAuswahl.pers_pers), _StPersSuchParameter.PersPersBis));
            }

        }

        private void _BeruecksichtigeDieLieferantenKurzbezeichnung()
        {
            if (!string.IsNullOrEmpty(_StPersSuchParameter.PersKurzBez))
            {
                _FuegeLikeFilterHinzuFuer(nameof(StPersAuswahl.pers_kurz), _StPersSuchParameter.PersKurzBez);
            }

        }

        private void _BeruecksichtigeDenNamen()
        {
            if (!string.IsNullOrEmpty(_StPersSuchParameter.Name))
            {
                // Both name fields use the same converted search text.
                var suchtext = _StPersSuchParameter.Name.ErsetzeSuchplatzhalter();
             
                var name1_Filter = Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, nameof(StPersAuswahl.adre_name1), suchtext);
                var name2_Filter = Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, nameof(StPersAuswahl.adre_name2), suchtext);

                // Wrapping the two Oder criteria in one FilterListe lets a match in either name
                // field satisfy the name condition. The group is added as a single entry next to
                // the other criteria.
                var oder = new Filterkriterium { FilterListe = new List<Filterkriterium> { name2_Filter, name1_Filter } };
                _Filter.Add(oder);
            }
        }

        private void _BeruecksichtigeDasLand()
        {
            if (!string.IsNullOrEmpty(_StPersSuchParameter.Land))
            {
                // The country is compared for equality, unlike the other address fields, which are
                // matched with Like.
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.Gleich, nameof(StPersAuswahl.adre_land), _StPersSuchParameter.Land));
            }
        }

        private void _BeruecksichtigeDiePostleitzahl()
        {
            if (!string.IsNullOrEmpty(_StPersSuchParameter.Plz))
            {
                _FuegeLikeFilterHinzuFuer(nameof(StPersAuswahl.adre_plz), _StPersSuchParameter.Plz);
            }
        }

        private void _BeruecksichtigeDenOrt()
        {
            if (!string.IsNullOrEmpty(_StPersSuchParameter.Ort))
            {
                _FuegeLikeFilterHinzuFuer(nameof(StPersAuswahl.adre_ort), _StPersSuchParameter.Ort);
            }
        }

        private void _BeruecksichtigeDieStrasse()
        {
            if (!string.IsNullOrEmpty(_StPersSuchParameter.Strasse))
            {
                _FuegeLikeFilterHinzuFuer(nameof(StPersAuswahl.adre_strasse), _StPersSuchParameter.Strasse);
            }
        }

        private void _BeruecksichtigeDieEmail()
        {
            if (!string.IsNullOrEmpty(_StPersSuchParameter.Email))
            {
                _FuegeLikeFilterHinzuFuer(nameof(StPersAuswahl.adre_email), _StPersSuchParameter.Email);
            }
        }

        /// <summary>
        /// Used by every Like-matched text field. The input is converted by ErsetzeSuchplatzhalter
        /// before it becomes the Like value.
        /// </summary>
        private void _FuegeLikeFilterHinzuFuer(string feld, string eingabe)
        {
            var suchtext = eingabe.ErsetzeSuchplatzhalter();
            _Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Standard, Operator.Like, feld, suchtext));
        }
    }
}
