using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Datenzugriff auf die Makros eines Formulars in dbo.makro: er liest, schreibt und löscht nur die Zeilen mit
    /// makro_formular = <see cref="Formular"/>.
    /// </summary>
    public abstract class FilterMakroMapperBasis<T> : DatenMapperBasis<T>, IFilterMakroMapper<T> where T : Makro, new()
    {
        /// <summary>
        /// Das Formular der Makros: der Name des Elements.
        /// </summary>
        protected virtual string Formular
        {
            get { return typeof(T).Name; }
        }

        public override ObservableCollection<T> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return base.HoleAlleFuerFilter(parameter, _MitFormular(filterkriterien));
        }

        public override void SpeichereListe(ServerParameter parameter, IList<T> liste)
        {
            foreach (var makro in liste)
            {
                makro.makro_formular = Formular;
            }
            base.SpeichereListe(parameter, liste);
        }

        public override void LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            base.LoescheFuerFilter(parameter, _MitFormular(filterkriterien));
        }

        /// <summary>
        /// Das Makro mit der Bezeichnung; null, wenn es keines gibt.
        /// </summary>
        public T Hole(ServerParameter parameter, string bezeichnung)
        {
            return HoleAlleFuerFilter(parameter, Filterkriterium.FilterkriterienFuer<T>(Filtertyp.Und, Operator.Gleich, x => x.makro_bezeichnung, bezeichnung)).FirstOrDefault();
        }

        private List<Filterkriterium> _MitFormular(IList<Filterkriterium> filterkriterien)
        {
            var liste = Filterkriterium.FilterkriterienFuer<T>(Filtertyp.Und, Operator.Gleich, x => x.makro_formular, Formular);
            if (filterkriterien != null && filterkriterien.Any())
            {
                liste.Add(new Filterkriterium { Filtertyp = Filtertyp.Und, FilterListe = filterkriterien.ToList() });
            }
            return liste;
        }
    }
}
