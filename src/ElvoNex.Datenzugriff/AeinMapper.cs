using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Einstellungenverwaltung;

namespace ElvoNex.Datenzugriff
{
    public class AeinMapper : DatenMapperBasis<Aein>, IAeinMapper
    {
        /// <summary>
        /// Das Attribut, dessen Sichtbarkeit sagt, ob die Marktplätze angezeigt werden.
        /// </summary>
        private const string _Marktplaetze = "Marktplaetze";

        public IEnumerable<Aein> ErmittleSichtbareKennzahlenFelder(ServerParameter parameter, List<Filterkriterium> filterkriterien)
        {
            return _HoleSichtbare(parameter, filterkriterien);
        }

        /// <summary>
        /// Die sichtbaren Einstellungen des Kontexts mit der Bezeichnung.
        /// </summary>
        public ObservableCollection<Aein> HoleMerkmaleFuer(ServerParameter parameter, string bezeichnung)
        {
            return _HoleSichtbare(parameter, Filterkriterium.FilterkriterienFuer<Aein>(Filtertyp.Und, Operator.Gleich, x => x.aein_kontext, bezeichnung));
        }

        /// <summary>
        /// Ob das Attribut "Marktplaetze" in einem Kontext sichtbar ist.
        /// </summary>
        public bool HoleMarktplaetzeAnzeigen(ServerParameter parameter)
        {
            return _HoleSichtbare(parameter, Filterkriterium.FilterkriterienFuer<Aein>(Filtertyp.Und, Operator.Gleich, x => x.aein_attribut, _Marktplaetze)).Any();
        }

        private ObservableCollection<Aein> _HoleSichtbare(ServerParameter parameter, List<Filterkriterium> filterkriterien)
        {
            return HoleAlleFuerFilter(parameter, filterkriterien.Concat(Filterkriterium.FilterkriterienFuer<Aein>(Filtertyp.Und, Operator.Gleich, x => x.aein_istSichtbar, true)).ToList());
        }
    }
}
