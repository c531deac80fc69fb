/*
 * Builds Auswertungsgruppierungsebene objects. Each one describes a grouping level of an
 * evaluation: a localised caption plus the SQL column names, select expression and column type for
 * that level. Every build first sets the resource language from ServerParameter. It then calls
 * _SetzeGruppierungsebeneFuer, which replaces the shared _Gruppierungsebene field with a new
 * object and lets one fill method, chosen by level type, set its properties. Single levels come
 * from Erzeuge. Lists come from a given sequence of levels, from KER output options mapped through
 * KerGruppierDictionary, or from fixed sets chosen by GruppierungsTyp. The overload that takes a
 * Ferg list collects into the _Gruppierungen field, which must be reset before
 * _ErweitereGruppierungUm reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.GlobaleDefinitionen.Basis.Backend;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;
using Implementationen.Interfaces;

namespace Implementationen
{
    public class AuswertungsgruppierungsebeneFabrik : IAuswertungsgruppierungsebeneFabrik
    {
        /// <summary>
        /// Holds the level most recently built by _SetzeGruppierungsebeneFuer, and every fill
        /// method writes into it. The next build replaces it with a fresh object, so a caller that
        /// collects levels must take this reference before building the next one.
        /// </summary>
        private Auswertungsgruppierungsebene _Gruppierungsebene;
        /// <summary>
        /// Result list of the Ferg-list overload of ErzeugeListeFuer. _ErweitereGruppierungUm both
        /// checks it for duplicates and appends to it, so it has to be assigned first. The caller
        /// receives this same list object. A later call assigns a new list rather than clearing
        /// this one, so a list returned earlier keeps its entries.
        /// </summary>
        private List<Auswertungsgruppierungsebene> _Gruppierungen;
        /// <summary>
        /// Created lazily by _SetSpracheFuerResourcen and kept for the lifetime of the instance.
        /// The language set by one call therefore stays in effect for later builds that pass a null
        /// ServerParameter.
        /// </summary>
        private WinWaResourcenManager _ResourcenManager;

        /// <summary>
        /// Returns one filled level for the given type. The language is set before the fill step
        /// because every fill method reads its caption from _ResourcenManager. With a null
        /// serverParameter the manager is still created, but its language stays as it was. Types
        /// without a case in the type switch, Bild among them, raise ArgumentOutOfRangeException.
        /// </summary>
        public Auswertungsgruppierungsebene Erzeuge(ServerParameter serverParameter, GruppierungsebeneTyp gruppierungsebeneTyp)
        {
            _SetSpracheFuerResourcen(serverParameter);
            _SetzeGruppierungsebeneFuer(gruppierungsebeneTyp);
            return _Gruppierungsebene;
        }

        /// <summary>
        /// Maps each input entry to a new Auswertungsgruppierungsebene by its EbenenTyp and keeps
        /// input order and duplicates. Only EbenenTyp is read from the inputs. An empty input gives
        /// an empty list. A single unsupported type ends the whole call with
        /// ArgumentOutOfRangeException, and the levels built up to that point are not returned.
        /// </summary>
        public IList<Auswertungsgruppierungsebene> ErzeugeListeFuer(ServerParameter serverParameter, IList<Gruppierungsebene> gruppierungsebenen)
        {
            _SetSpracheFuerResourcen(serverParameter);
            var result = new List<Auswertungsgruppierungsebene>();
            foreach (Gruppierungsebene gruppierungsebene in gruppierungsebenen)
            {
                _SetzeGruppierungsebeneFuer(gruppierungsebene.EbenenTyp);
                // Added right after building, because the next pass of the loop replaces
                // _Gruppierungsebene with another object.
                result.Add(_Gruppierungsebene);
            }
            return result;
        }

        /// <summary>
        /// Works in three steps: derive Gruppierungsebene entries from the output options and the
        /// two flags, turn them into filled levels with ErzeugeListeFuer, then hide the SaisonAgru
        /// level when Saison is not among the chosen grouping criteria. The order of the derived
        /// entries becomes the order of the result.
        /// </summary>
        public IList<Auswertungsgruppierungsebene> ErzeugeListeFuerKer(ServerParameter serverParameter, KerFilterAusgabeoptionen kerFilterAusgabeoptionen, bool gruppierungFuerKeyAgruHinzufuegen, bool gruppierungFuerSaisonHinzufuegen)
        {
            _SetSpracheFuerResourcen(serverParameter);
            IList<Gruppierungsebene> gruppierungsebenen = _ErzeugeKerGruppierungsebenen(kerFilterAusgabeoptionen, gruppierungFuerKeyAgruHinzufuegen, gruppierungFuerSaisonHinzufuegen);
            // ErzeugeListeFuer sets the language again with the same parameter. That second call
            // finds the language already current and changes nothing.
            IList<Auswertungsgruppierungsebene> auswertungsgruppierungsebenen = ErzeugeListeFuer(serverParameter, gruppierungsebenen);
            return _KorrigiereKerGruppierung(kerFilterAusgabeoptionen, auswertungsgruppierungsebenen);
        }

        /// <summary>
        /// Only ever turns NichtFuerAnzeige from false to true. A level that is already hidden
        /// stays hidden. A visible level becomes hidden only if it is SaisonAgru and the options
        /// report no grouping by the Saison criterion. For example, a SaisonAgru level added
        /// through gruppierungFuerSaisonHinzufuegen ends up hidden when none of the key groupings
        /// selects Saison, and every other level keeps its flag. The list passed in is the list
        /// returned; ToList only gives ForEach a snapshot to run over.
        /// </summary>
        private IList<Auswertungsgruppierungsebene> _KorrigiereKerGruppierung(KerFilterAusgabeoptionen kerFilterAusgabeoptionen, IList<Auswertungsgruppierungsebene> auswertungsgruppierungsebenen)
        {
            auswertungsgruppierungsebenen.ToList().ForEach(a =>
                {
                    if (!a.NichtFuerAnzeige)
                    {
                        a.NichtFuerAnzeige = (a.EbenenTyp == GruppierungsebeneTyp.SaisonAgru && kerFilterAusgabeoptionen.HatKeineGruppierungNachGruppierkriterienEnum(KerGruppierkriterienEnum.Saison));
                    }
                });
            return auswertungsgruppierungsebenen;
        }

        /// <summary>
        /// Collects KER grouping entries in a fixed order. First come up to three key groupings
        /// from the options, skipped entirely when KeineGruppierung is set. Next come Artikel and
        /// Saison when their flags are set, then Monat, Jahr, MonatFrequenz and JahrFrequenz when
        /// MitMonatsfrequenz is set. KerGruppierDictionary.Ermittle turns each criterion into a
        /// GruppierungsebeneTyp, and an entry is added only if the list does not already contain an
        /// equal one.
        /// </summary>
        private IList<Gruppierungsebene> _ErzeugeKerGruppierungsebenen(KerFilterAusgabeoptionen kerFilterAusgabeoptionen, bool gruppierungFuerKeyAgruHinzufuegen, bool gruppierungFuerSaisonHinzufuegen)
        {
            var kerGruppierDictionary = new GlobaleDefinitionen.GlobaleDefinitionen.KerGruppierDictionary();
            var result = new List<Gruppierungsebene>();

            if (!kerFilterAusgabeoptionen.KeineGruppierung)
            {
                // Each key grouping is passed together with its Schluessel value, and Ermittle
                // uses both to choose the level type.
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, kerFilterAusgabeoptionen.KeyGruppierung1, kerFilterAusgabeoptionen.Gruppierung1Schluessel);
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, kerFilterAusgabeoptionen.KeyGruppierung2, kerFilterAusgabeoptionen.Gruppierung2Schluessel);
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, kerFilterAusgabeoptionen.KeyGruppierung3, kerFilterAusgabeoptionen.Gruppierung3Schluessel);
            }
            if (gruppierungFuerKeyAgruHinzufuegen)
            {
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, (int)KerGruppierkriterienEnum.Artikel);
            }
            if (gruppierungFuerSaisonHinzufuegen)
            {
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, (int)KerGruppierkriterienEnum.Saison);
            }
            if (kerFilterAusgabeoptionen.MitMonatsfrequenz)
            {
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, (int)KerGruppierkriterienEnum.Monat);
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, (int)KerGruppierkriterienEnum.Jahr);
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, (int)KerGruppierkriterienEnum.MonatFrequenz);
                _FuegeGruppierungsEbeneHinzu(result, kerGruppierDictionary, (int)KerGruppierkriterienEnum.JahrFrequenz);
            }
            // Entries that map to NichtBelegt are dropped here, after collection, so no empty
            // level reaches the result. For example, if the second key grouping maps to
            // NichtBelegt and the first and third map to real levels, only those two remain, in
            // their original order.
            return result.Where(x => x.EbenenTyp != GruppierungsebeneTyp.NichtBelegt).ToList();
        }

        /// <summary>
        /// Passes the optional key through to Ermittle unchanged. The fixed criteria (Artikel,
        /// Saison, Monat and the others) call without it, so Ermittle receives null for them.
        /// Contains uses Gruppierungsebene's own equality, so what counts as a duplicate depends on
        /// that type's definition of equality.
        /// </summary>
        private void _FuegeGruppierungsEbeneHinzu(IList<Gruppierungsebene> gruppierungsebenen, GlobaleDefinitionen.GlobaleDefinitionen.KerGruppierDictionary dict, int keyGruppierung, int? gruppierungSchluessel = null)
        {
            var gruppierung1 = new Gruppierungsebene { EbenenTyp = dict.Ermittle(keyGruppierung, gruppierungSchluessel) };
            if (!gruppierungsebenen.Contains(gruppierung1))
            {
                gruppierungsebenen.Add(gruppierung1);
            }
        }

        /// <summary>
        /// Builds the level set for a GruppierungsTyp into _Gruppierungen. The list is reset first
        /// because _ErweitereGruppierungUm reads it and appends to it. The language is set before
        /// any level is built because those builds pass a null ServerParameter and so keep the
        /// language chosen here.
        /// </summary>
        public IList<Auswertungsgruppierungsebene> ErzeugeListeFuer(ServerParameter serverParameter, GruppierungsTyp gruppierungstyp, List<Ferg> fergListe)
        {
            _InitialisiereGruppierungen();
            _SetSpracheFuerResourcen(serverParameter);
            _ErzeugeListeFuer(gruppierungstyp);
            return _Gruppierungen;
        }

        /// <summary>
        /// Every type starts with Agru and then Aaus, and the switch only appends further levels
        /// after them. For example, VerkaufszahlenJeFiliale yields Agru, Aaus, Filiale, PosRef,
        /// Monat and Jahr. Filialbestaende, and any type without a case here, yields just Agru and
        /// Aaus.
        /// </summary>
        private void _ErzeugeListeFuer(GruppierungsTyp gruppierungstyp)
        {
            _FuegeDieArtikelgruppierungenHinzu();
            switch (gruppierungstyp)
            {
                case GruppierungsTyp.Artikelbestellungen:
                    _FuegeGruppierungFuerFilialenHinzu();
                    break;
                // BereichsuebergreifendeLager and VerkaufszahlenJeFiliale get the same three
                // additions. BereichsuebergreifendeLagerV2 omits the month and year levels.
                case GruppierungsTyp.BereichsuebergreifendeLager:
                    _FuegeGruppierungFuerFilialenHinzu();
                    _FuegeGruppierungFuerGroessenHinzu();
                    _FuegeGruppierungFuerUebersichtHinzu();

                    break;
                case GruppierungsTyp.BereichsuebergreifendeLagerV2:
                    _FuegeGruppierungFuerFilialenHinzu();
                    _FuegeGruppierungFuerGroessenHinzu();
                    break;
                case GruppierungsTyp.BereichsuebergreifendesOv:
                    _FuegeGruppierungFuerUebersichtHinzu();
                    break;
                case GruppierungsTyp.DifferenzauswertungFilialbestaende:
                    _FuegeGruppierungFuerFilialenHinzu();
                    break;
                case GruppierungsTyp.Filialbestaende:
                    break;
                case GruppierungsTyp.VerkaufszahlenJeFiliale:
                    _FuegeGruppierungFuerFilialenHinzu();
                    _FuegeGruppierungFuerGroessenHinzu();
                    _FuegeGruppierungFuerUebersichtHinzu();
                    break;
            }
        }

        /// <summary>
        /// Appends Monat before Jahr, so the month level comes first in the list.
        /// </summary>
        private void _FuegeGruppierungFuerUebersichtHinzu()
        {
            _ErweitereGruppierungUm(GruppierungsebeneTyp.Monat);
            _ErweitereGruppierungUm(GruppierungsebeneTyp.Jahr);
        }

        private void _FuegeGruppierungFuerFilialenHinzu()
        {
            _ErweitereGruppierungUm(GruppierungsebeneTyp.Filiale);
        }

        private void _InitialisiereGruppierungen()
        {
            _Gruppierungen = new List<Auswertungsgruppierungsebene>();
        }

        private void _FuegeDieArtikelgruppierungenHinzu()
        {
            _ErweitereGruppierungUm(GruppierungsebeneTyp.Agru);
            _ErweitereGruppierungUm(GruppierungsebeneTyp.Aaus);
        }

        /// <summary>
        /// Adds one level to _Gruppierungen unless it is excluded or already present. NichtBelegt,
        /// Bildname and Bild are never added. Bild has no case in _SetzeGruppierungsebeneFuer, so
        /// building it would throw. Presence is checked by EbenenTyp, so a type requested more than
        /// once appears a single time, at its first position.
        /// </summary>
        private void _ErweitereGruppierungUm(GruppierungsebeneTyp gruppierung)
        {
            if ((gruppierung == GruppierungsebeneTyp.NichtBelegt) || (gruppierung == GruppierungsebeneTyp.Bildname) || (gruppierung == GruppierungsebeneTyp.Bild))
                return;
            if (_Gruppierungen.Any(x => x.EbenenTyp == gruppierung))
                return;
            // Passing null leaves the language as it was set at the start of the calling list
            // build.
            _Gruppierungen.Add(Erzeuge(null, gruppierung));
        }

        private void _FuegeGruppierungFuerGroessenHinzu()
        {
            _ErweitereGruppierungUm(GruppierungsebeneTyp.PosRef);
        }

        /// <summary>
        /// Starts a new object with only EbenenTyp set, then dispatches to the fill method for that
        /// type. Each fill method sets only the properties it names. Anything it leaves out keeps
        /// the value a new Auswertungsgruppierungsebene starts with, for example
        /// SpaltennameFuerFeldZuordnung, which only the NichtBelegt and named Fedas levels assign.
        /// The digit-count variants share one method per family and pass the count as its argument.
        /// </summary>
        private void _SetzeGruppierungsebeneFuer(GruppierungsebeneTyp gruppierungsebeneTyp)
        {
            _Gruppierungsebene = new Auswertungsgruppierungsebene
            {
                EbenenTyp = gruppierungsebeneTyp
            };

            switch (gruppierungsebeneTyp)
            {
                case GruppierungsebeneTyp.NichtBelegt:
                    _FuelleDiePropertiesFuerNichtBelegt();
                    break;
                case GruppierungsebeneTyp.Absatz:
                    _FuelleDiePropertiesFuerAbsatz();
                    break;
                case GruppierungsebeneTyp.Branche:
                    _FuelleDiePropertiesFuerBranche();
                    break;
                case GruppierungsebeneTyp.Erlebnisbereich:
                    _FuelleDiePropertiesFuerErlebnisbereich();
                    break;
                case GruppierungsebeneTyp.Farbe:
                    _FuelleDiePropertiesFuerFarbe();
                    break;
                case GruppierungsebeneTyp.Farbe1Stellig:
                    _FuelleDiePropertiesFuerFarbeXStellig(1);
                    break;
                case GruppierungsebeneTyp.Farbe2Stellig:
                    _FuelleDiePropertiesFuerFarbeXStellig(2);
                    break;
                case GruppierungsebeneTyp.Filiale:
                    _FuelleDiePropertiesFuerFiliale();
                    break;
                case GruppierungsebeneTyp.Form:
                    _FuelleDiePropertiesFuerForm();
                    break;
                case GruppierungsebeneTyp.Futter:
                    _FuelleDiePropertiesFuerFutter();
                    break;
                case GruppierungsebeneTyp.Handelsmarke:
                    _FuelleDiePropertiesFuerHandelsmarke();
                    break;
                case GruppierungsebeneTyp.Lagerplatz:
                    _FuelleDiePropertiesFuerLagerplatz();
                    break;
                case GruppierungsebeneTyp.Lieferant:
                    _FuelleDiePropertiesFuerLieferant();
                    break;
                case GruppierungsebeneTyp.Material:
                    _FuelleDiePropertiesFuerMaterial();
                    break;
                case GruppierungsebeneTyp.Risiko:
                    _FuelleDiePropertiesFuerRisiko();
                    break;
                case GruppierungsebeneTyp.Sohle:
                    _FuelleDiePropertiesFuerSohle();
                    break;
                case GruppierungsebeneTyp.Warengruppe:
                    _FuelleDiePropertiesFuerWarengruppe();
                    break;
                case GruppierungsebeneTyp.S1Warengruppe1Stellig:
                    _FuelleDiePropertiesFuerWarengruppeXStellig(1);
                    break;
                case GruppierungsebeneTyp.S2Warengruppe2Stellig:
                    _FuelleDiePropertiesFuerWarengruppeXStellig(2);
                    break;
                case GruppierungsebeneTyp.S3Warengruppe3Stellig:
                    _FuelleDiePropertiesFuerWarengruppeXStellig(3);
                    break;
                case GruppierungsebeneTyp.S4Warengruppe4Stellig:
                    _FuelleDiePropertiesFuerWarengruppeXStellig(4);
                    break;
                case GruppierungsebeneTyp.S5Warengruppe5Stellig:
                    _FuelleDiePropertiesFuerWarengruppeXStellig(5);
                    break;
                case GruppierungsebeneTyp.S6Warengruppe6Stellig:
                    _FuelleDiePropertiesFuerWarengruppeXStellig(6);
                    break;
                case GruppierungsebeneTyp.Weite:
                    _FuelleDiePropertiesFuerWeite();
                    break;
                case GruppierungsebeneTyp.Mandant:
                    _FuelleDiePropertiesFuerMandant();
                    break;
                case GruppierungsebeneTyp.Lims:
                    _FuelleDiePropertiesFuerLims();
                    break;
                case GruppierungsebeneTyp.Artikelnummer:
                    _FuelleDiePropertiesFuerArtikelnummer();
                    break;
                case GruppierungsebeneTyp.Bestellnummer:
                    _FuelleDiePropertiesFuerBestellnummer();
                    break;
                case GruppierungsebeneTyp.Modell:
                    _FuelleDiePropertiesFuerModell();
                    break;
                case GruppierungsebeneTyp.PosRef:
                    _FuelleDiePropertiesFuerPosRef();
                    break;
                case GruppierungsebeneTyp.Preislage:
                    _FuelleDiePropertiesFuerPreislage();
                    break;
                case GruppierungsebeneTyp.Preislagenposition:
                    _FuelleDiePropertiesFuerPreislagenposition();
                    break;
                case GruppierungsebeneTyp.SaisonAgru:
                    _FuelleDiePropertiesFuerSaisonAgru();
                    break;
                case GruppierungsebeneTyp.FedasKategorie:
                    _FuelleDiePropertiesFuerFedasKategorie();
                    break;
                case GruppierungsebeneTyp.FedasErlebnisbereich:
                    _FuelleDiePropertiesFuerFedasErlebnisbereich();
                    break;
                case GruppierungsebeneTyp.FedasHauptgruppe:
                    _FuelleDiePropertiesFuerFedasHauptgruppe();
                    break;
                case GruppierungsebeneTyp.FedasUntergruppe:
                    _FuelleDiePropertiesFuerFedasUntergruppe();
                    break;
                case GruppierungsebeneTyp.Stunde:
                    _FuelleDiePropertiesFuerStunde();
                    break;
                case GruppierungsebeneTyp.Wochentag:
                    _FuelleDiePropertiesFuerWochentag();
                    break;
                case GruppierungsebeneTyp.Tag:
                    _FuelleDiePropertiesFuerTag();
                    break;
                case GruppierungsebeneTyp.Woche:
                    _FuelleDiePropertiesFuerWoche();
                    break;
                case GruppierungsebeneTyp.Monat:
                    _FuelleDiePropertiesFuerMonat();
                    break;
                case GruppierungsebeneTyp.Jahr:
                    _FuelleDiePropertiesFuerJahr();
                    break;
                case GruppierungsebeneTyp.MonatFrequenz:
                    _FuelleDiePropertiesFuerMonatFrequenz();
                    break;
                case GruppierungsebeneTyp.JahrFrequenz:
                    _FuelleDiePropertiesFuerJahrFrequenz();
                    break;
                case GruppierungsebeneTyp.Bildname:
                    _FuelleDiePropertiesFuerBildname();
                    break;
                case GruppierungsebeneTyp.Agru:
                    _FuelleDiePropertiesFuerAgru();
                    break;
                case GruppierungsebeneTyp.Aaus:
                    _FuelleDiePropertiesFuerAaus();
                    break;
                case GruppierungsebeneTyp.Fedas:
                    _FuelleDiePropertiesFuerFedas();
                    break;
                case GruppierungsebeneTyp.Fedas1Stellig:
                    _FuelleDiePropertiesFuerFedasXStellig(1);
                    break;
                case GruppierungsebeneTyp.Fedas2Stellig:
                    _FuelleDiePropertiesFuerFedasXStellig(2);
                    break;
                case GruppierungsebeneTyp.Fedas3Stellig:
                    _FuelleDiePropertiesFuerFedasXStellig(3);
                    break;
                case GruppierungsebeneTyp.Fedas4Stellig:
                    _FuelleDiePropertiesFuerFedasXStellig(4);
                    break;
                case GruppierungsebeneTyp.Fedas5Stellig:
                    _FuelleDiePropertiesFuerFedasXStellig(5);
                    break;
                case GruppierungsebeneTyp.Fedas6Stellig:
                    _FuelleDiePropertiesFuerFedasXStellig(6);
                    break;
                case GruppierungsebeneTyp.DispoSaison:
                    _FuelleDiePropertiesFuerDispoSaison();
                    break;
                // Any type without a case here, Bild among them, ends the build with an exception
                // whose text names the type.
                default:
                    throw new ArgumentOutOfRangeException("gruppierungsebeneTyp " + gruppierungsebeneTyp);
            }
        }

        /// <summary>
        /// Returns a fixed level set for the two supported list types, and any other type throws.
        /// Unlike the Ferg-list overload, it builds a new list every time and does not touch
        /// _Gruppierungen.
        /// </summary>
        public List<Auswertungsgruppierungsebene> ErzeugeListeFuer(ServerParameter serverParameter, GruppierungsTyp gruppierungstyp)
        {
            List<Auswertungsgruppierungsebene> result;
            switch (gruppierungstyp)
            {
                case GruppierungsTyp.Limitplanungsblatt:
                    result = _ErzeugeGruppierungFuerLimitplanungsblatt(serverParameter);
                    break;
                case GruppierungsTyp.Artikelliste:
                    result = _ErzeugeGruppierungFuerArtikelliste(serverParameter);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(@"gruppierungstyp");
            }
            return result;
        }

        /// <summary>
        /// Six levels in fixed order. Each Erzeuge call passes the same serverParameter, so the
        /// first call may switch the language and the later calls find it already current.
        /// </summary>
        private List<Auswertungsgruppierungsebene> _ErzeugeGruppierungFuerLimitplanungsblatt(ServerParameter serverParameter)
        {
            var gruppierungsebenen = new List<Auswertungsgruppierungsebene>
            {
                Erzeuge(serverParameter, GruppierungsebeneTyp.PosRef),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Preislage),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Preislagenposition),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Farbe1Stellig),
                Erzeuge(serverParameter, GruppierungsebeneTyp.SaisonAgru),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Lieferant)
            };
            return gruppierungsebenen;
        }

        /// <summary>
        /// The first entry is a NichtBelegt level that has a caption but empty column names, and it
        /// is kept at the head of the list. The other five levels follow in fixed order.
        /// </summary>
        private List<Auswertungsgruppierungsebene> _ErzeugeGruppierungFuerArtikelliste(ServerParameter serverParameter)
        {
            var gruppierungsebenen = new List<Auswertungsgruppierungsebene>
            {
                Erzeuge(serverParameter, GruppierungsebeneTyp.NichtBelegt),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Artikelnummer),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Lieferant),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Bestellnummer),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Warengruppe),
                Erzeuge(serverParameter, GruppierungsebeneTyp.Farbe)
            };
            return gruppierungsebenen;
        }

        /// <summary>
        /// Every column name is set to an empty string, SpaltennameFuerFeldZuordnung included, so
        /// this level contributes no SQL of its own; only its caption is filled.
        /// </summary>
        private void _FuelleDiePropertiesFuerNichtBelegt()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Nicht_belegt"];
            _Gruppierungsebene.SpaltennameImErgebnis = string.Empty;
            _Gruppierungsebene.SpaltennameFuerFeldZuordnung = string.Empty;
            _Gruppierungsebene.SpaltennameImSelect = string.Empty;
            _Gruppierungsebene.Spaltentyp = string.Empty;
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// Shows the common pattern for coded attributes. It sets the value column in the result
        /// table, the source column read in the select, and the SQL type used to create the result
        /// column. It also sets the key and caption columns of the matching lookup table. CHAR(3)
        /// with NULL allows rows without a value.
        /// </summary>
        private void _FuelleDiePropertiesFuerAbsatz()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Absatz"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_absa";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_absa";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "absa_absa";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "absa_bez";
        }

        private void _FuelleDiePropertiesFuerBranche()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Branche"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_branche";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_branche";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "bran_branche";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "bran_bez";
        }

        private void _FuelleDiePropertiesFuerErlebnisbereich()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Erlebnisbereich"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_erlebnis";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_erlebnis";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "erle_erlebnis";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "erle_bez";
        }

        /// <summary>
        /// Unlike the nullable three-character attributes, the colour column is declared NOT NULL.
        /// </summary>
        private void _FuelleDiePropertiesFuerFarbe()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Farbe"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_farbe";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_farbe";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "farb_farbe";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "farb_bez";
        }

        /// <summary>
        /// Builds a prefix level over the colour code. For 2 digits the caption is the Farbe text,
        /// then " 2-", then the Stellig text; the select is LEFT(bkor_farbe, 2) and the type is
        /// CHAR(2) with NOT NULL. The result column stays data_farbe for every digit count, and the
        /// lookup columns are those of the full colour level.
        /// </summary>
        private void _FuelleDiePropertiesFuerFarbeXStellig(int anzahlStellen)
        {
            _Gruppierungsebene.Bezeichnung = string.Format("{0} {1}-{2}", _ResourcenManager["Farbe"], anzahlStellen, _ResourcenManager["Stellig"]);
            _Gruppierungsebene.SpaltennameImErgebnis = "data_farbe";
            _Gruppierungsebene.SpaltennameImSelect = string.Format("LEFT(bkor_farbe, {0})", anzahlStellen);
            _Gruppierungsebene.Spaltentyp = string.Format("CHAR({0}) COLLATE DATABASE_DEFAULT NOT NULL", anzahlStellen);
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "farb_farbe";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "farb_bez";
        }

        /// <summary>
        /// The branch key is an integer column with default 0, and the lookup shows fili_kurz as
        /// its caption.
        /// </summary>
        private void _FuelleDiePropertiesFuerFiliale()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Filiale"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_fili";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_fili";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL DEFAULT 0";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "fili_fili";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "fili_kurz";
        }

        private void _FuelleDiePropertiesFuerForm()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Form"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_form";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_form";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "form_form";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "form_bez";
        }

        private void _FuelleDiePropertiesFuerFutter()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Futter"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_futter";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_futter";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "futt_futter";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "futt_bez";
        }

        private void _FuelleDiePropertiesFuerHandelsmarke()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Handelsmarke"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_trademark";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_trademark";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "trmk_trademark";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "trmk_bez";
        }

        /// <summary>
        /// The lookup columns are full SQL expressions with aliases. Rows whose data_lagerplatz is
        /// NULL get key 0 and caption 'REST', and all other rows take the lookup values. The
        /// aliases keep the output column names lage_lagerplatz and lage_bez in both cases.
        /// </summary>
        private void _FuelleDiePropertiesFuerLagerplatz()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Lagerplatz"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_lagerplatz";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_lagerplatz";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "(CASE WHEN data_lagerplatz IS NULL THEN 0 ELSE lage_lagerplatz END) AS lage_lagerplatz";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "(CASE WHEN data_lagerplatz IS NULL THEN 'REST' ELSE lage_bez END) AS lage_bez";
        }

        /// <summary>
        /// The supplier key is a non-nullable integer without a default, and the lookup shows
        /// lief_kurz as its caption.
        /// </summary>
        private void _FuelleDiePropertiesFuerLieferant()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Lieferant"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_lief";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_lief";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "lief_lief";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "lief_kurz";
        }

        private void _FuelleDiePropertiesFuerMaterial()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Material"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_matr";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_matr";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "matr_matr";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "matr_bez";
        }

        private void _FuelleDiePropertiesFuerRisiko()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Risiko"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_risiko";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_risiko";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "risi_risiko";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "risi_bez";
        }

        /// <summary>
        /// Uses the same NULL substitution as Lagerplatz: 0 and 'REST' for rows without a value,
        /// under the aliases sohl_sohle and sohl_bez.
        /// </summary>
        private void _FuelleDiePropertiesFuerSohle()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Sohle"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_sohle";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_sohle";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "(CASE WHEN data_sohle IS NULL THEN 0 ELSE sohl_sohle END) AS sohl_sohle";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "(CASE WHEN data_sohle IS NULL THEN 'REST' ELSE sohl_bez END) AS sohl_bez";
        }

        /// <summary>
        /// The full group code is six characters wide and NOT NULL, and the lookup shows wgru_kurz
        /// as its caption.
        /// </summary>
        private void _FuelleDiePropertiesFuerWarengruppe()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Warengruppe"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_warengrp";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_warengrp";
            _Gruppierungsebene.Spaltentyp = "CHAR(6) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "wgru_warengrp";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "wgru_kurz";
        }

        /// <summary>
        /// Prefix level over the group code. Its caption uses the Warengr resource key rather than
        /// Warengruppe. For 3 digits the select is LEFT(bkor_warengrp, 3) and the type is CHAR(3)
        /// with NOT NULL, while the result column stays data_warengrp.
        /// </summary>
        private void _FuelleDiePropertiesFuerWarengruppeXStellig(int anzahlStellen)
        {
            _Gruppierungsebene.Bezeichnung = string.Format("{0} {1}-{2}", _ResourcenManager["Warengr"], anzahlStellen, _ResourcenManager["Stellig"]);
            _Gruppierungsebene.SpaltennameImErgebnis = "data_warengrp";
            _Gruppierungsebene.SpaltennameImSelect = string.Format("LEFT(bkor_warengrp, {0})", anzahlStellen);
            _Gruppierungsebene.Spaltentyp = string.Format("CHAR({0}) COLLATE DATABASE_DEFAULT NOT NULL", anzahlStellen);
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "wgru_warengrp";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "wgru_kurz";
        }

        /// <summary>
        /// The full Fedas level has no lookup columns, so both lookup names are empty strings.
        /// </summary>
        private void _FuelleDiePropertiesFuerFedas()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Fedas"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_fedas";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_fedas";
            _Gruppierungsebene.Spaltentyp = "CHAR(6) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// Four digit counts are redirected to the named Fedas levels: 1 to Kategorie, 3 to
        /// Erlebnisbereich, 5 to Hauptgruppe and 6 to Untergruppe. Each of those fills the level
        /// completely and returns. Only 2, 4 or other counts reach the generic prefix code below.
        /// For 4 that code yields the select LEFT(bkor_fedas, 4) and the type CHAR(4) with NOT
        /// NULL, and uses data_fedas as both key and caption column.
        /// </summary>
        private void _FuelleDiePropertiesFuerFedasXStellig(int anzahlStellen)
        {
            if (anzahlStellen == 1)
            {
                _FuelleDiePropertiesFuerFedasKategorie();
                return;
            }
            if (anzahlStellen == 3)
            {
                _FuelleDiePropertiesFuerFedasErlebnisbereich();
                return;
            }
            if (anzahlStellen == 5)
            {
                _FuelleDiePropertiesFuerFedasHauptgruppe();
                return;
            }
            if (anzahlStellen == 6)
            {
                _FuelleDiePropertiesFuerFedasUntergruppe();
                return;
            }

            _Gruppierungsebene.Bezeichnung = string.Format("{0} {1}-{2}", _ResourcenManager["Fedas"], anzahlStellen, _ResourcenManager["Stellig"]);
            _Gruppierungsebene.SpaltennameImErgebnis = "data_fedas";
            _Gruppierungsebene.SpaltennameImSelect = string.Format("LEFT(bkor_fedas, {0})", anzahlStellen);
            _Gruppierungsebene.Spaltentyp = string.Format("CHAR({0}) COLLATE DATABASE_DEFAULT NOT NULL", anzahlStellen);
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "data_fedas";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "data_fedas";
        }

        /// <summary>
        /// Uses the same NULL substitution as Lagerplatz and Sohle: key 0 and caption 'REST' for
        /// rows without a value.
        /// </summary>
        private void _FuelleDiePropertiesFuerWeite()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Weite"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_weite";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_weite";
            _Gruppierungsebene.Spaltentyp = "CHAR(3) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "(CASE WHEN data_weite IS NULL THEN 0 ELSE weit_weite END) AS weit_weite";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "(CASE WHEN data_weite IS NULL THEN 'REST' ELSE weit_bez END) AS weit_bez";
        }

        /// <summary>
        /// Integer column without a lookup, so both lookup names are empty.
        /// </summary>
        private void _FuelleDiePropertiesFuerMandant()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Mandant"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_mandant";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_mandant";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// Sets only four properties. The select reads lims_key_lims rather than a bkor column, and
        /// neither lookup name is assigned here.
        /// </summary>
        private void _FuelleDiePropertiesFuerLims()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Lims"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_lims";
            _Gruppierungsebene.SpaltennameImSelect = "lims_key_lims";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
        }

        /// <summary>
        /// The caption comes from the Artikelnummer2 resource key. The number column itself serves
        /// as the caption column, and the key column is empty.
        /// </summary>
        private void _FuelleDiePropertiesFuerArtikelnummer()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Artikelnummer2"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_anr";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_anr";
            _Gruppierungsebene.Spaltentyp = "CHAR(16) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "data_anr";
        }

        /// <summary>
        /// Key and caption both read the source column bkor_libez directly, so no lookup table is
        /// named for this level.
        /// </summary>
        private void _FuelleDiePropertiesFuerModell()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Modell"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_libez";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_libez";
            _Gruppierungsebene.Spaltentyp = "CHAR(30) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "bkor_libez";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "bkor_libez";
        }

        /// <summary>
        /// Like Modell, both lookup names point at the source column bkor_lianr.
        /// </summary>
        private void _FuelleDiePropertiesFuerBestellnummer()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Bestellnummer"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_lianr";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_lianr";
            _Gruppierungsebene.Spaltentyp = "CHAR(16) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "bkor_lianr";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "bkor_lianr";
        }


        /// <summary>
        /// A TINYINT position value with default 0. Its lookup columns are grps_groesse as key and
        /// grps_druck as caption.
        /// </summary>
        private void _FuelleDiePropertiesFuerPosRef()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["PosRef"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_pos_ref";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_pos_ref";
            _Gruppierungsebene.Spaltentyp = "TINYINT NOT NULL DEFAULT 0";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "grps_groesse";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "grps_druck";
        }

        /// <summary>
        /// The result column data_prlg is filled from bkor_key_prlp, the same source column that
        /// Preislagenposition uses. The caption expression turns the price into text. A price below
        /// 99999999 yields 'bis ' followed by the price converted to CHAR(15); any other price
        /// yields 'bis Ende'.
        /// </summary>
        private void _FuelleDiePropertiesFuerPreislage()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Preislage"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_prlg";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_prlp";
            _Gruppierungsebene.Spaltentyp = "TINYINT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "prlp_key_prlp";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "(CASE WHEN prlp_preis < 99999999 THEN 'bis ' + CONVERT(CHAR(15), prlp_preis) ELSE 'bis Ende' END) AS prlp_preis";
        }

        /// <summary>
        /// The key column is the source column itself. SpaltennameFuerBezeichnung is not assigned
        /// here.
        /// </summary>
        private void _FuelleDiePropertiesFuerPreislagenposition()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Preislagenposition"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_prlp";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_prlp";
            _Gruppierungsebene.Spaltentyp = "TINYINT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "bkor_key_prlp";
        }

        /// <summary>
        /// The lookup columns are qualified with the alias sais, so the query that uses them needs
        /// a table under that alias. DispoSaison uses saisdispo instead, so both season levels can
        /// appear in one query.
        /// </summary>
        private void _FuelleDiePropertiesFuerSaisonAgru()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["SaisonAgru"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_saison_agru";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_saison_agru";
            _Gruppierungsebene.Spaltentyp = "SMALLINT NOT NULL DEFAULT 0";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "sais.sais_saison";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "sais.sais_bez";
        }

        /// <summary>
        /// The four named Fedas levels share the result column data_Fedas and a CHAR(6) type. They
        /// differ in prefix length (1, 3, 5 or the full code) and in SpaltennameFuerFeldZuordnung,
        /// which gives each its own mapping name. The key expression aliases data_Fedas to the
        /// lookup key name, here fkat_fkat.
        /// </summary>
        private void _FuelleDiePropertiesFuerFedasKategorie()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["FedasKategorie"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_Fedas";
            _Gruppierungsebene.SpaltennameFuerFeldZuordnung = "data_fkat";
            _Gruppierungsebene.SpaltennameImSelect = "LEFT(bkor_Fedas, 1)";
            _Gruppierungsebene.Spaltentyp = "CHAR(6) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "data_Fedas AS fkat_fkat";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "fkat_Bez";
        }

        /// <summary>
        /// Prefix of three characters, with data_Fedas aliased as ferl_ferl and the mapping name
        /// data_ferl.
        /// </summary>
        private void _FuelleDiePropertiesFuerFedasErlebnisbereich()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["FedasErlebnisbereich"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_Fedas";
            _Gruppierungsebene.SpaltennameFuerFeldZuordnung = "data_ferl";
            _Gruppierungsebene.SpaltennameImSelect = "LEFT(bkor_Fedas, 3)";
            _Gruppierungsebene.Spaltentyp = "CHAR(6) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "data_Fedas AS ferl_ferl";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "ferl_Bez";
        }

        /// <summary>
        /// Prefix of five characters, with data_Fedas aliased as fhpt_fhpt and the mapping name
        /// data_fhpt.
        /// </summary>
        private void _FuelleDiePropertiesFuerFedasHauptgruppe()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["FedasHauptgruppe"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_Fedas";
            _Gruppierungsebene.SpaltennameFuerFeldZuordnung = "data_fhpt";
            _Gruppierungsebene.SpaltennameImSelect = "LEFT(bkor_Fedas, 5)";
            _Gruppierungsebene.Spaltentyp = "CHAR(6) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "data_Fedas AS fhpt_fhpt";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "fhpt_Bez";
        }

        /// <summary>
        /// Uses the full code with no LEFT, with data_Fedas aliased as funt_funt and the mapping
        /// name data_funt.
        /// </summary>
        private void _FuelleDiePropertiesFuerFedasUntergruppe()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["FedasUntergruppe"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_Fedas";
            _Gruppierungsebene.SpaltennameFuerFeldZuordnung = "data_funt";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_Fedas";
            _Gruppierungsebene.Spaltentyp = "CHAR(6) COLLATE DATABASE_DEFAULT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "data_Fedas AS funt_funt";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "funt_Bez";
        }

        /// <summary>
        /// Clamps hours to the range 8 to 20. An hour of 8 or less becomes 8, an hour of 20 or more
        /// becomes 20, and hours in between stay as they are. For example, 07:30 gives 8, 14:10
        /// gives 14 and 22:05 gives 20. No lookup columns are set.
        /// </summary>
        private void _FuelleDiePropertiesFuerStunde()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Stunden"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_stunde";
            _Gruppierungsebene.SpaltennameImSelect = "CASE WHEN DATEPART(HOUR, bkor_budat) <= 8 THEN 8 WHEN DATEPART(HOUR, bkor_budat) >= 20 THEN 20 ELSE DATEPART(HOUR, bkor_budat) END";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// The number DATEPART(WEEKDAY) returns depends on the server's DATEFIRST setting. This
        /// level shares the result column data_tag and the caption key Tage with the Tag level.
        /// </summary>
        private void _FuelleDiePropertiesFuerWochentag()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Tage"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_tag";
            _Gruppierungsebene.SpaltennameImSelect = "DATEPART(WEEKDAY, bkor_budat)";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// Day of the month, 1 to 31. The caption expression converts it to a two-character string
        /// aliased Tag.
        /// </summary>
        private void _FuelleDiePropertiesFuerTag()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Tage"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_tag";
            _Gruppierungsebene.SpaltennameImSelect = "DATEPART(DAY, bkor_budat)";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "CONVERT(CHAR(2), data_tag) AS Tag";
        }

        /// <summary>
        /// ISO_WEEK gives ISO 8601 week numbers from 1 to 53.
        /// </summary>
        private void _FuelleDiePropertiesFuerWoche()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Wochen"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_woche";
            _Gruppierungsebene.SpaltennameImSelect = "DATEPART(ISO_WEEK, bkor_budat)";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// Month number 1 to 12, with default 0 on the result column. The select reads the posting
        /// date column bkor_budat, as do the other date levels.
        /// </summary>
        private void _FuelleDiePropertiesFuerMonat()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Monate"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_monat";
            _Gruppierungsebene.SpaltennameImSelect = "DATEPART(MONTH, bkor_budat)";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL DEFAULT 0";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// Calendar year of bkor_budat, with default 0 on the result column.
        /// </summary>
        private void _FuelleDiePropertiesFuerJahr()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Jahr"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_jahr";
            _Gruppierungsebene.SpaltennameImSelect = "DATEPART(YEAR, bkor_budat)";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL DEFAULT 0";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// Stores the placeholder &lt;&lt;Monat&gt;&gt; as the select text and keeps the real month
        /// expression in SpalteSonderbehandlung. It writes to data_monat, the same result column as
        /// the Monat level. NichtFuerAnzeige is set explicitly to false, and
        /// _KorrigiereKerGruppierung leaves it that way because it only hides SaisonAgru.
        /// </summary>
        private void _FuelleDiePropertiesFuerMonatFrequenz()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["MonateFrequenz"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_monat";
            _Gruppierungsebene.SpaltennameImSelect = "<<Monat>>";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
            _Gruppierungsebene.SpalteSonderbehandlung = "DATEPART(MONTH, bkor_budat)";
            _Gruppierungsebene.NichtFuerAnzeige = false;
        }

        /// <summary>
        /// Works like MonatFrequenz: the placeholder &lt;&lt;Jahr&gt;&gt; is the select text, the
        /// year expression is in SpalteSonderbehandlung, the result column is data_jahr, and the
        /// level is marked for display.
        /// </summary>
        private void _FuelleDiePropertiesFuerJahrFrequenz()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["JahrFrequenz"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_jahr";
            _Gruppierungsebene.SpaltennameImSelect = "<<Jahr>>";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
            _Gruppierungsebene.SpalteSonderbehandlung = "DATEPART(YEAR, bkor_budat)";
            _Gruppierungsebene.NichtFuerAnzeige = false;
        }

        /// <summary>
        /// Reads aaus_bild_name directly in the select and for both lookup names.
        /// _ErweitereGruppierungUm never adds this level, but Erzeuge and ErzeugeListeFuer with a
        /// Gruppierungsebene list can build it.
        /// </summary>
        private void _FuelleDiePropertiesFuerBildname()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Bildname"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_bild_name";
            _Gruppierungsebene.SpaltennameImSelect = "aaus_bild_name";
            _Gruppierungsebene.Spaltentyp = "VARCHAR(255) COLLATE DATABASE_DEFAULT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "aaus_bild_name";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "aaus_bild_name";
        }

        /// <summary>
        /// Agru and Aaus share the Artikel caption. They differ only in key column and type: INT
        /// here, TINYINT for Aaus.
        /// </summary>
        private void _FuelleDiePropertiesFuerAgru()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Artikel"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_agru";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_agru";
            _Gruppierungsebene.Spaltentyp = "INT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        private void _FuelleDiePropertiesFuerAaus()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Artikel"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_aaus";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_aaus";
            _Gruppierungsebene.Spaltentyp = "TINYINT NOT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = string.Empty;
            _Gruppierungsebene.SpaltennameFuerBezeichnung = string.Empty;
        }

        /// <summary>
        /// A nullable SMALLINT, unlike the NOT NULL default 0 of SaisonAgru. Its lookup columns use
        /// the alias saisdispo.
        /// </summary>
        private void _FuelleDiePropertiesFuerDispoSaison()
        {
            _Gruppierungsebene.Bezeichnung = _ResourcenManager["Disposaison"];
            _Gruppierungsebene.SpaltennameImErgebnis = "data_key_saison_dispo";
            _Gruppierungsebene.SpaltennameImSelect = "bkor_key_saison_dispo";
            _Gruppierungsebene.Spaltentyp = "SMALLINT NULL";
            _Gruppierungsebene.SpaltennameFuerKennzeichen = "saisdispo.sais_key_saison";
            _Gruppierungsebene.SpaltennameFuerBezeichnung = "saisdispo.sais_bez";
        }

        /// <summary>
        /// Creates the manager on first use. It switches the culture only when the requested
        /// language differs from the current one. A null serverParameter leaves the language
        /// unchanged, and the internal builders rely on this when they call Erzeuge with null.
        /// </summary>
        private void _SetSpracheFuerResourcen(ServerParameter serverParameter)
        {
            if (_ResourcenManager == null)
            {
                _ResourcenManager = new WinWaResourcenManager();
            }
            if ((serverParameter != null) && (_ResourcenManager.AktuelleSprache != serverParameter.Sprache))
                _ResourcenManager.SetzeKulturAusSprache(serverParameter.Sprache);
        }
    }
}
