/*
 * Turns a user search input into a list of filter criteria for the user table. Each call stores
 * its arguments in fields, starts a new list with the standard criteria and then appends one
 * criterion per filled input. The private steps therefore depend on that order and on state shared
 * through the fields. Every criterion is joined with Und, and text inputs become Like criteria
 * after the search-placeholder conversion.
 */
using System.Collections.Generic;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class StBenuSucheFilterErsteller : IStBenuSucheFilterErsteller
    {
        /// <summary>
        /// Replaced by a new list on each call, so a list returned earlier is not changed by later
        /// calls.
        /// </summary>
        private List<Filterkriterium> _Filter;
        private ServerParameter _ServerParameter;
        private StBenuSuche _StBenuSuche;

        public IList<Filterkriterium> ErstelleFilterAus(ServerParameter serverParameter, StBenuSuche stBenuSuche)
        {
            _SpeichereParameter(serverParameter, stBenuSuche);
            _SetzeStandardFilter();
            _ErweitereDenFilterUmDieEingaben();
            return _Filter;
        }

        private void _SpeichereParameter(ServerParameter serverParameter, StBenuSuche stBenuSuche)
        {
            _ServerParameter = serverParameter;
             _StBenuSuche = stBenuSuche;
        }

        /// <summary>
        /// Every search keeps only users with an id above 0 and no deletion date, even when the
        /// input is null.
        /// </summary>
        private void _SetzeStandardFilter()
        {
            _Filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.GroesserAls,
                    "benu_userid",
                    0),
                Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.IstNull,
                    "benu_deldat",
                    null)
            };
        }

        private void _ErweitereDenFilterUmDieEingaben()
        {
            // A null input returns just the two standard criteria.
            if (_StBenuSuche == null)
            {
                return;
            }

            _BeruecksichtigeUserIds();
            _BeruecksichtigeDomainLogin();
            _BeruecksichtigeEmail();
            _BeruecksichtigeLogin();
            _BeruecksichtigeName();
            _BeruecksichtigeSprache();
            _BeruecksichtigeTelefon();
        }

        private void _BeruecksichtigeUserIds()
        {
            // A null UserIdVon compares false with 0, so no criterion is added; the same holds for
            // 0 or negative values. Example: Von 5 and Bis null give only benu_userid >= 5.
            if (_StBenuSuche.UserIdVon > 0 && _StBenuSuche.UserIdVon.HasValue)
            {
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.GroesserGleich,
                    "benu_userid",
                    _StBenuSuche.UserIdVon));
            }
            if (_StBenuSuche.UserIdBis > 0 && _StBenuSuche.UserIdBis.HasValue)
            {
                _Filter.Add(Filterkriterium.FilterkriteriumFuer(
                    Filtertyp.Und,
                    Operator.KleinerGleich,
                    "benu_userid",
                    _StBenuSuche.UserIdBis));
            }
        }

        private void _BeruecksichtigeDomainLogin()
        {
            // Null and empty strings add nothing, while a whitespace-only text is still used as a
            // search value.
            if (!string.IsNullOrEmpty(_StBenuSuche.DomainLogin))
            {
                _FuegeLikeFilterHinzuFuer("benu_domainlogin", _StBenuSuche.DomainLogin);
            }
        }

        private void _BeruecksichtigeEmail()
        {
            if (!string.IsNullOrEmpty(_StBenuSuche.Email))
            {
                _FuegeLikeFilterHinzuFuer("benu_email", _StBenuSuche.Email);
            }
        }

        private void _BeruecksichtigeLogin()
        {
            if (!string.IsNullOrEmpty(_StBenuSuche.Login))
            {
                _FuegeLikeFilterHinzuFuer("benu_login", _StBenuSuche.Login);
            }
        }

        private void _BeruecksichtigeName()
        {
            if (!string.IsNullOrEmpty(_StBenuSuche.Name))
            {
                _FuegeLikeFilterHinzuFuer("benu_name", _StBenuSuche.Name);
            }
        }

        private void _BeruecksichtigeSprache()
        {
            if (!string.IsNullOrEmpty(_StBenuSuche.Sprache))
            {
                _FuegeLikeFilterHinzuFuer("benu_sprache", _StBenuSuche.Sprache);
            }
        }

        private void _BeruecksichtigeTelefon()
        {
            if (!string.IsNullOrEmpty(_StBenuSuche.Telefon))
            {
                _FuegeLikeFilterHinzuFuer("benu_telefon", _StBenuSuche.Telefon);
            }
        }

        /// <summary>
        /// The input is converted by ErsetzeSuchplatzhalter before it becomes the Like value, so
        /// callers pass the raw user text.
        /// </summary>
        private void _FuegeLikeFilterHinzuFuer(string feld, string eingabe)
        {
            var suchfilter = eingabe.ErsetzeSuchplatzhalter();
            _Filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, feld, suchfilter));
        }
    }
}
