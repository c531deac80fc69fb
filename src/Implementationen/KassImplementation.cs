/*
 * Service for Kass records with license-checked saving, a text search and checks for active
 * records. A new Kass is saved only when the licensing provider allows it. Save errors are read
 * back from the mapper's current error messages after the save. The search takes text of the form
 * searchtext@@@key, turns it into filter criteria and projects the hits to KassSuche objects. The
 * activity checks filter on kass_aktiv = 1, optionally combined with a kass_key_fili value, and
 * only ask whether any row comes back.
 */
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementierung des KassService.
    /// </summary>
    public class KassImplementation : ImplementationenBasis<Kass, IKassMapper>, IKassService, ISucheImplementation
    {
        /// <summary>
        /// Decides whether a new Kass may be created; it is consulted only for records with status
        /// Neu.
        /// </summary>
        private readonly ILicensingProvider _LicensingProvider;

        /// <summary>
        /// The convenience constructors build a new session factory and a licensing provider over a
        /// LizeImplementation; only the three-argument constructor lets the caller supply all
        /// dependencies.
        /// </summary>
        public KassImplementation()
            : this(new DbSessionFactory(), new KassMapper(), new LicensingProvider(new LizeImplementation()))
        {
        }

        public KassImplementation(IKassMapper mapper)
            : this(new DbSessionFactory(), mapper, new LicensingProvider(new LizeImplementation()))
        {
        }


        public KassImplementation(IDbSessionFactory factory, IKassMapper mapper, ILicensingProvider licensingProvider)
            :
            base(mapper, factory)
        {
            _LicensingProvider = licensingProvider;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis SpeichereKasse(ServerParameter serverParameter, Kass kasse)
        {
            // Existing records are saved without a license check. A new one needs the provider's
            // approval, and a refusal returns a failure with the localized Lizenzierungsfehler
            // text before anything is written.
            if (kasse.Status == ElementStatus.Neu)
            {
                if (!_LicensingProvider.IstKasseNeuanlageLizenziert(serverParameter))
                {
                    return Ergebnis.Fehlschlag(StaticsResourcen.Resourcen["Lizenzierungsfehler"]);
                }
            }

            Speichere(serverParameter, kasse);

            // Speichere reports problems through the mapper's error list rather than a return
            // value, so success can be judged only after the save has run.
            if (!Mapper.AktuelleFehlermeldungen.HatFehler())
            {
                return Ergebnis.Erfolg();
            }

            return Ergebnis.UnerwarteterFehler(Mapper.AktuelleFehlermeldungen);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, GruppierungsebeneTyp gruppierungsebeneTyp, string filter = "")
        {
            // Input without the @@@ separator is rejected with an exception rather than answered
            // with an empty result.
            if (!suchText.Contains("@@@"))
            {
                throw new NotImplementedException("KasseSuche ohne Trennzeichen!?");
            }

            var kassSuchListe = new ObservableCollection<KassSuche>();

            var gefundeneKassen = HoleAlleFuerFilter(parameter, _ErstelleFilter(suchText));
            // No hits still count as success, returned as an empty collection.
            if (gefundeneKassen.Any() == false)
            {
                return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(
                    new ObservableCollection<IAbbildung>(kassSuchListe));
            }

            foreach (var kass in gefundeneKassen)
            {
                // Only kass_kasse, kass_key_fili and kass_bez are copied into each search item.
                kassSuchListe.Add(new KassSuche()
                {
                    kass_kasse = kass.kass_kasse,
                    kass_key_fili = kass.kass_key_fili,
                    kass_bez = kass.kass_bez
                });
            }
            return
                Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(
                    new ObservableCollection<IAbbildung>(kassSuchListe));
        }

        private IList<Filterkriterium> _ErstelleFilter(string suchText)
        {
            var result = new List<Filterkriterium>();
            // RemoveEmptyEntries drops empty pieces, so "K1@@@12" gives two pieces while "@@@12"
            // gives only "12".
            var filterstücke = suchText.Split(new[] {"@@@"}, StringSplitOptions.RemoveEmptyEntries);

            string value;
            // With exactly two pieces, the first is matched with LIKE against either kass_kasse or
            // kass_bez inside a nested criterion, and the second must equal kass_key_fili. Any
            // other count falls to the else branch: "@@@12" filters on kass_key_fili = "12", three
            // pieces use only the first, and "@@@" alone leaves the value null.
            if (filterstücke.Count() == 2)
            {
                // The kass_key_fili value is passed on as a string here, as it is in the else
                // branch.
                value = filterstücke[1];
                suchText = filterstücke[0].ErsetzeSuchplatzhalter();

                var suchfelder = new Filterkriterium()
                {
                    FilterListe = new List<Filterkriterium>()
                    {
                        new Filterkriterium()
                        {
                            Filtertyp = Filtertyp.OderFilter,
                            Operator = Operator.Like,
                            Tabellenfeld = "kass_kasse",
                            Wert = suchText
                        },
                        new Filterkriterium()
                        {
                            Filtertyp = Filtertyp.OderFilter,
                            Operator = Operator.Like,
                            Tabellenfeld = "kass_bez",
                            Wert = suchText
                        }
                    }
                };
                result.Add(suchfelder);
                result.Add(new Filterkriterium()
                {
                    Filtertyp = Filtertyp.UndFilter,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "kass_key_fili",
                    Wert = value
                });
            }
            else
            {
                value = filterstücke.FirstOrDefault();
                result.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.UndFilter, Operator.Gleich, "kass_key_fili",
                    value));
            }
            return result;
        }

        /// <summary>
        /// Prüft, ob mindestens eine Kasse zur übergebenen Filiale aktiv ist.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <param name="keyFili">Der Schlüssel der interessanten Filiale.</param>
        /// <returns>Liefert wahr, wenn mindestens eine aktive Kasse vorhanden ist, ansonsten falsch.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool ExistierenAktiveKassenFuerFiliale(ServerParameter serverParameter, int keyFili)
        {
            // Both criteria are AND-combined, requiring kass_aktiv = 1 and the given
            // kass_key_fili.
            var filterAktivGleich1 = Filterkriterium.FilterkriteriumFuer<Kass>(
                Filtertyp.UndFilter,
                Operator.Gleich,
                k => k.kass_aktiv,
                1);
            var filterKassenZurFiliale = Filterkriterium.FilterkriteriumFuer<Kass>(
                Filtertyp.UndFilter,
                Operator.Gleich,
                k => k.kass_key_fili,
                keyFili);
            var filter = new List<Filterkriterium>
            {
                filterAktivGleich1,
                filterKassenZurFiliale
            };
            var aktiveKassen = _ErmittleAktiveKassenFuer(serverParameter, filter);
            return aktiveKassen.HatElemente();
        }

        /// <summary>
        /// Prüft, ob Kassen aktiv sind.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <returns>Liefert wahr, wenn mindestens eine Kasse aktiv ist, ansonsten falsch.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool ExistierenAktiveKassen(ServerParameter serverParameter)
        {
            // FilterkriterienFuer yields the list form that _ErmittleAktiveKassenFuer takes
            // directly.
            var filter = Filterkriterium.FilterkriterienFuer<Kass>(
                Filtertyp.UndFilter,
                Operator.Gleich,
                k => k.kass_aktiv,
                1);
            var aktiveKassen = _ErmittleAktiveKassenFuer(serverParameter, filter);
            return aktiveKassen.HatElemente();
        }

        /// <summary>
        /// Uses the mapper's HoleEinfacheListeFuerFilter; both callers only test whether the result
        /// has any element.
        /// </summary>
        private IEnumerable<Kass> _ErmittleAktiveKassenFuer(
            ServerParameter serverParameter,
            List<Filterkriterium> filter)
        {
            return
                Mapper.HoleEinfacheListeFuerFilter(serverParameter, filter);
        }
    }
}
