using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class CeinMapper : DatenMapperBasis<Cein>, ICeinMapper
    {
        private const string _Formular = "HomeControl";
        private const string _Kachel = "HomeKachelUmsatzGesternFiliale";

        /// <summary>
        /// Die Schlüssel der Filialen des Mandanten (@p0), für die der Benutzer (@p1) noch keine Umsatzkachel hat.
        /// </summary>
        private const string _FilialenOhneKachel = "SELECT fili_key_fili FROM dbo.fili WITH (NOLOCK) WHERE fili_mandant = @p0 AND fili_deldat IS NULL"
            + " AND NOT EXISTS (SELECT 1 FROM dbo.cein WHERE cein_mandant = fili_mandant AND cein_userid = @p1 AND cein_formular = '" + _Formular
            + "' AND cein_konstante = '" + _Kachel + "' AND cein_inhalt = fili_key_fili) ORDER BY fili_key_fili";

        /// <summary>
        /// Neue, noch nicht gespeicherte Umsatzkacheln des Benutzers für die Filialen, die noch keine haben (Inhalt = Filialschlüssel).
        /// </summary>
        public ObservableCollection<Cein> HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(ServerParameter parameter, short userId)
        {
            var sqlParameter = new[] { Ausfuehrer.ErzeugeParameter("@p0", parameter.Mandant), Ausfuehrer.ErzeugeParameter("@p1", userId) };
            return new ObservableCollection<Cein>(HoleTexte(parameter, _FilialenOhneKachel, sqlParameter).Select(x => new Cein
            {
                Status = ElementStatus.Neu,
                cein_mandant = parameter.Mandant,
                cein_formular = _Formular,
                cein_userid = userId,
                cein_konstante = _Kachel,
                cein_inhalt = int.Parse(x, CultureInfo.InvariantCulture),
                cein_aktiv = true
            }));
        }
    }
}
