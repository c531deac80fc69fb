/*
 * Searches the master table of a grouping level described by an AbbildungSucheAdapter. At run time
 * it builds a closed Leser<T> for the adapter's element type and passes the search to that
 * mapper's base search. Only InitialisiereMapper and HoleSuchergebnisFuer do any work. Every other
 * table operation throws NotSupportedException, and AktuelleFehlermeldungen always returns null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.GlobaleDefinitionen.Abbildung;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Sucht in der Stammtabelle einer Gruppierungsebene, die ein <see cref="AbbildungSucheAdapter"/> beschreibt, über den
    /// Mapper seines Elements. Eine Tabelle hat er nicht: die Operationen der Tabellen unterstützt er nicht.
    /// </summary>
    public class AbbildungSucheMapper : IAbbildungSucheMapper
    {
        /// <summary>
        /// Stays null until InitialisiereMapper runs; after that, each search hands it to its Leser
        /// so the query uses the same connection and transaction.
        /// </summary>
        private IDbZugriff _DbZugriff;

        public FehlerObjekt AktuelleFehlermeldungen
        {
            get { return null; }
        }

        public void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
        }

        /// <summary>
        /// Die ersten Elemente, deren Kennzeichen oder Bezeichnung den Suchtext enthält.
        /// </summary>
        public IEnumerable<IAbbildung> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, AbbildungSucheAdapter adapter, string filter)
        {
            // adapter.Typ must meet Leser's constraints (a class implementing IAbbildung with a
            // parameterless constructor), otherwise MakeGenericType throws an ArgumentException; a
            // new Leser is built for every search.
            var leser = (ILeser)Activator.CreateInstance(typeof(Leser<>).MakeGenericType(adapter.Typ));
            // With no stored access, the Leser is left uninitialised.
            if (_DbZugriff != null)
            {
                leser.InitialisiereMapper(_DbZugriff);
            }
            // The suchText is made into one LIKE pattern, and both criteria below use it with
            // Filtertyp.Oder, so an element matches if either its code column or its designation
            // column contains the text.
            var muster = suchText.PasseAnFuerInSuche();
            return leser.Suche(parameter, new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, adapter.SpaltennameFuerKennzeichen, muster),
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Like, adapter.SpaltennameFuerBezeichnung, muster)
            }, maximaleAnzahlTreffer);
        }

        public ObservableCollection<IAbbildung> HoleAlle(ServerParameter parameter) => throw new NotSupportedException();

        public ObservableCollection<IAbbildung> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien) => throw new NotSupportedException();

        public void Speichere(ServerParameter parameter, IAbbildung element) => throw new NotSupportedException();

        public void SpeichereListe(ServerParameter parameter, IList<IAbbildung> liste) => throw new NotSupportedException();

        public void Loesche(ServerParameter parameter, IAbbildung element) => throw new NotSupportedException();

        public void LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien) => throw new NotSupportedException();

        public IAbbildung LadeEinen(ServerParameter parameter, int schluessel) => throw new NotSupportedException();

        public ObservableCollection<IAbbildung> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer) => throw new NotSupportedException();

        public void ErmittelUndSchreibeDaten(ServerParameter parameter, IList<Filterkriterium> filterkriterien, string datei) => throw new NotSupportedException();

        /// <summary>
        /// Lets this non-generic mapper call the closed Leser&lt;T&gt; without knowing T at compile
        /// time.
        /// </summary>
        private interface ILeser
        {
            void InitialisiereMapper(IDbZugriff dbZugriff);

            IEnumerable<IAbbildung> Suche(ServerParameter parameter, List<Filterkriterium> suche, int maximaleAnzahlTreffer);
        }

        private class Leser<T> : DatenMapperBasis<T>, ILeser where T : class, IAbbildung, new()
        {
            public IEnumerable<IAbbildung> Suche(ServerParameter parameter, List<Filterkriterium> suche, int maximaleAnzahlTreffer)
            {
                return HoleErsteFuerEinesDer(parameter, suche, maximaleAnzahlTreffer);
            }
        }
    }
}
