/*
 * Serves size records (Grps) by size range. Loading by range goes through an equality filter on
 * grps_gg, and article sizes and range lookups go to the mapper. In the search, text without "@@@"
 * is taken as a range. Text with "@@@" is split by GroessengangGroesseBearbeiter into a range and
 * a size, filtered by grps_gg equality and a prefix LIKE on grps_groesse. If the size filter finds
 * nothing, all sizes of the range are returned instead. Exceptions during search become a failure
 * result carrying the exception text.
 */
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex;
using System.ServiceModel;
using System.Linq;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class GrpsImplementation : ImplementationenBasis<Grps, IGrpsMapper>, IGrpsService, ISucheImplementation
    {
        /// <summary>
        /// Separator in search text marking that it holds both a size range and a size.
        /// </summary>
        private const string delimiter = "@@@";
        #region Konstruktoren
        public GrpsImplementation(IGrpsMapper mapper) : base(mapper)
        {
        }

        public GrpsImplementation() : base(DatenMapperFabrik.Erzeuge<IGrpsMapper>())
        {
        }
        #endregion

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Grps> LadeGroessen(ServerParameter serverParameter, string groessengang)
        {
            // One equality filter on grps_gg and none on size, so every size of the range is
            // returned.
            var alleGroessen = HoleAlleFuerFilter(serverParameter, new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Operatorbedingung,
                    Operator = "=",
                    Tabellenfeld = "grps_gg",
                    Wert = groessengang
                }
            });
            return alleGroessen;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Grps> LadeArtikelgroessen(ServerParameter serverParameter, int keyAgru)
        {
            return Mapper.LadeArtikelgroessen(serverParameter, keyAgru);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Grps LadeGroesse(ServerParameter serverParameter, int keyAgru, byte groesse)
        {
            return Mapper.LadeGroesse(serverParameter, keyAgru, groesse);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Grps> HoleDiePassendenGroessengaengeFuer(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int anzahlGroessen)
        {
            // Null filters throw at once rather than reaching the mapper.
            if (filterkriterien == null)
            {
                throw new ArgumentNullException(nameof(filterkriterien));
            }
            // Zero requested sizes returns an empty list without asking the mapper.
            if (anzahlGroessen == 0)
            {
                return new List<Grps>();
            }
            return Mapper.HolePassendeGroessengaenge(serverParameter, filterkriterien, anzahlGroessen);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public IList<Grps> HoleGroessteGroessePerGroessenGang(ServerParameter serverParameter)
        {
            return Mapper.HoleGroessteGroessePerGroessenGang(serverParameter);
        }


        public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(
            ServerParameter parameter,
            string suchText,
            int maximaleAnzahlTreffer,
            GruppierungsebeneTyp gruppierungsebeneTyp,
            string filter)
        {
            try
            {
                // A null suchText throws here, is caught below and comes back as a failure result.
                if (!suchText.Contains(delimiter))
                {
                    var grpsGruppeDefault = HoleAlleFuerFilter(parameter, _ErstelleFilter(suchText));
                    return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(
                        new ObservableCollection<IAbbildung>(grpsGruppeDefault));
                }
                var ergebnis = new GroessengangGroesseBearbeiter().ZerlegeEingabe(suchText);
                // An empty size part makes this the same as a range-only search.
                if (string.IsNullOrEmpty(ergebnis.groesse))
                {
                    var grpsGruppeRest = HoleAlleFuerFilter(parameter, _ErstelleFilter(ergebnis.grga));
                    return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(
                        new ObservableCollection<IAbbildung>(grpsGruppeRest));
                }
                var grpsGruppe = HoleAlleFuerFilter(parameter, _ErstelleFilter(ergebnis.grga, ergebnis.groesse));
                // Example: range "A" and size "4" returns sizes starting with "4"; if there are
                // none, a second query returns all sizes of range "A".
                return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(grpsGruppe.Count > 0 ? new ObservableCollection<IAbbildung>(grpsGruppe) : new ObservableCollection<IAbbildung>(HoleAlleFuerFilter(parameter, _ErstelleFilter(ergebnis.grga))));
            }
            catch (Exception e)
            {
                // ToString includes the stack trace in the failure message.
                return Ergebnis<ObservableCollection<IAbbildung>>.Fehlschlag(e.ToString());
            }
        }


        private IList<Filterkriterium> _ErstelleFilter(string groessengang, string groesse = null)
        {
            var filterliste = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Operatorbedingung,
                    Operator.Gleich, "grps_gg", groessengang)
            };
            if (string.IsNullOrEmpty(groesse))
            {
                return filterliste;
            }
            // The trailing "%" makes a prefix match, e.g. "4" matches "4", "40" and "42".
            groesse = groesse + "%";
            filterliste.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Operatorbedingung,
                    Operator.Like, "grps_groesse", groesse));
            return filterliste;
        }
    }
}
