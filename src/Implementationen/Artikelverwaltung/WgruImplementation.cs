/*
 * Manages article groups (Wgru) whose codes form a hierarchy by prefix, on top of the mapper
 * supplied by the base class. Queries filter by code length or by exact code. Saving a code first
 * validates it, then loads all of its prefixes that already exist, and then saves each missing
 * prefix from shortest to longest. The instance fields _Filter, _Parameter, _WarengruppeBez and
 * _Liste carry state between these steps. So the save path relies on
 * SpeichereWarengruppeMitHierarchie setting them before the private helpers run, and one instance
 * should not serve overlapping calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    /// <summary>
    /// Besides the mapper, it delegates export to a separate collaborator and the hierarchy check
    /// to another, and reads localized labels through a resource manager.
    /// </summary>
    public class WgruImplementation : ImplementationenBasis<Wgru, IWgruMapper>, IWgruService
    {
        private readonly IWarengruppeExportImplementation _WarengruppeExportImplementation;
        private readonly ISpAusfuehrerCheckWgruhierarchie _SpAusfuehrerCheckWgruhierarchie;
        private readonly IWinWaResourcenManager _WinWaResourcenManager;

        /// <summary>
        /// Shared, reusable filter list; every public method that uses it clears it first so
        /// criteria from an earlier call do not leak in.
        /// </summary>
        private readonly List<Filterkriterium> _Filter = new List<Filterkriterium>();
        private ServerParameter _Parameter;
        private IList<Wgru> _Liste;
        private string _WarengruppeBez;

        /// <summary>
        /// Keeps the given mapper but creates the default export, hierarchy-check and resource
        /// collaborators itself.
        /// </summary>
        public WgruImplementation(IWgruMapper mapper) : base(mapper)
        {
            _WarengruppeExportImplementation = new WarengruppeExportImplementation();
            _SpAusfuehrerCheckWgruhierarchie = new SpAusfuehrerCheckWgruhierarchie();
            _WinWaResourcenManager = new WinWaResourcenManager();
        }

        /// <summary>
        /// Lets every collaborator be supplied from outside, for example substitutes in tests.
        /// </summary>
        public WgruImplementation(IWgruMapper mapper, IWarengruppeExportImplementation warengruppeExportImplementation, ISpAusfuehrerCheckWgruhierarchie spAusfuehrerCheckWgruhierarchie, IWinWaResourcenManager winWaResourcenManager) : base(mapper)
        {
            _WarengruppeExportImplementation = warengruppeExportImplementation;
            _SpAusfuehrerCheckWgruhierarchie = spAusfuehrerCheckWgruhierarchie;
            _WinWaResourcenManager = winWaResourcenManager;
        }

        /// <summary>
        /// Obtains the mapper from DatenMapperFabrik and creates default collaborators.
        /// </summary>
        public WgruImplementation() : base(DatenMapperFabrik.Erzeuge<IWgruMapper>())
        {
            _WarengruppeExportImplementation = new WarengruppeExportImplementation();
            _SpAusfuehrerCheckWgruhierarchie = new SpAusfuehrerCheckWgruhierarchie();
            _WinWaResourcenManager = new WinWaResourcenManager();
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Ergebnis<string> WarengruppenExportieren(ServerParameter serverParameter)
        {
            // A null or empty file name from the export counts as failure. Any exception is turned
            // into a typed error result instead of propagating.
            try
            {
                var exportDateiName = _WarengruppeExportImplementation.Exportiere(serverParameter, new List<Filterkriterium>());
                return string.IsNullOrEmpty(exportDateiName) ? Ergebnis<string>.Fehlschlag(StaticsResourcen.Resourcen["VorgangFehlgeschlagen"]) : Ergebnis<string>.Erfolg(exportDateiName);
            }
            catch (Exception exception)
            {
                return _BehandleTypedException<string>(serverParameter, exception);
            }
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Wgru> HoleAlleEinstellig(ServerParameter parameter)
        {
            // Selects only groups whose code is exactly 1 character long; the two methods below do
            // the same for 2 and 3.
            _Filter.Clear();
            _Filter.Add(_ErstelleFilterFuerWarengruppenlaenge(1));
            return Mapper.HoleAlleFuerFilter(parameter, _Filter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Wgru> HoleAlleZweistellig(ServerParameter parameter)
        {
            _Filter.Clear();
            _Filter.Add(_ErstelleFilterFuerWarengruppenlaenge(2));
            return Mapper.HoleAlleFuerFilter(parameter, _Filter);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Wgru> HoleAlleDreistellig(ServerParameter parameter)
        {
            _Filter.Clear();
            _Filter.Add(_ErstelleFilterFuerWarengruppenlaenge(3));
            return Mapper.HoleAlleFuerFilter(parameter, _Filter);
        }

        private Filterkriterium _ErstelleFilterFuerWarengruppenlaenge(int laenge)
        {
            // Compares the database length expression of the code column with the given number
            // rather than a plain column value.
            return new Filterkriterium
            {
                Operator = Operator.Gleich,
                Wert = laenge,
                Tabellenfeld = "LEN(wgru_warengrp)"
            };
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereWarengruppeMitHierarchie(ServerParameter parameter, string warengruppe, string warengruppeBez)
        {
            // These fields are read later by _Speichere and _ErstelleWarengruppeAus, so they must
            // be set before the save chain starts.
            _Parameter = parameter;
            _WarengruppeBez = warengruppeBez;
            _Filter.Clear();
            var fehler = _PruefeWarengruppe(warengruppe);
            // Nothing is loaded or saved when validation fails.
            return fehler.HatFehler() ? fehler : _SpeichereWarengruppeMitHierarchie(parameter, warengruppe);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool WarengruppeExistiert(ServerParameter parameter, string warengruppe)
        {
            var filter = new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Filter,
                    Tabellenfeld = nameof(Wgru.wgru_warengrp),
                    Operator = Operator.Gleich,
                    Wert = warengruppe
                }
            };

            // The in-memory Equals check makes the result depend on an exact, ordinal string
            // match, not only on how the database compared the filter value.
            return Mapper.HoleAlleFuerFilter(parameter, filter).Any(x => x.wgru_warengrp.Equals(warengruppe));
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt PruefeWarengruppenhierarchie(ServerParameter serverParameter)
        {
            // The check receives the localized label for article group; only its Buchungsfehler is
            // returned.
            var parameter = new BuchungsparameterWgruhierarchie { Bezeichnung = _WinWaResourcenManager["Warengruppe"] };
            return _SpAusfuehrerCheckWgruhierarchie.Execute(serverParameter, parameter).Buchungsfehler;
        }

        private bool _WarengruppeExistiert(string warengruppe)
        {
            // Looks only in the prefixes loaded before saving started. _Liste is not reloaded
            // after each save, which is fine here because the saved prefixes are all distinct.
            return _Liste.Any(x => x.wgru_warengrp.Equals(warengruppe));
        }

        private FehlerObjekt _SpeichereWarengruppeMitHierarchie(ServerParameter parameter, string warengruppe)
        {
            _ErstelleFilterFuer(warengruppe);
            // Loads every existing group whose code is one of the prefixes, in one query.
            _Liste = Mapper.HoleAlleFuerFilter(parameter, _Filter);
            return _SpeichereWarengruppenFuer(warengruppe);
        }

        private FehlerObjekt _SpeichereWarengruppenFuer(string warengruppe)
        {
            var fehler = new FehlerObjekt();
            // For "ABC" this calls _Speichere with "A", then "AB", then "ABC". It stops at the
            // first error. Prefixes saved before the error are not undone here.
            for (var dieWarengruppeInStueckeTeilen = 1; dieWarengruppeInStueckeTeilen <= warengruppe.Length; dieWarengruppeInStueckeTeilen++)
            {
                fehler = _Speichere(warengruppe.Substring(0, dieWarengruppeInStueckeTeilen));
                if (fehler.HatFehler())
                {
                    return fehler;
                }
            }
            return fehler;
        }

        private FehlerObjekt _Speichere(string warengruppe)
        {
            var fehler = new FehlerObjekt();
            // A prefix that already exists is skipped and counts as success.
            if (_WarengruppeExistiert(warengruppe))
            {
                return fehler;
            }
            Mapper.Speichere(_Parameter, _ErstelleWarengruppeAus(warengruppe));
            // The result is the mapper's current error state after the save.
            return Mapper.AktuelleFehlermeldungen;
        }

        private Wgru _ErstelleWarengruppeAus(string warengruppe)
        {
            // With a description given, every newly created prefix gets that same description.
            // Without one, each prefix is described by its own code, for example "AB".
            var bezeichnung = string.IsNullOrEmpty(_WarengruppeBez) ? warengruppe : _WarengruppeBez;
            var wgr = new Wgru
            {
                wgru_warengrp = warengruppe,
                wgru_bez = bezeichnung,
                wgru_kurz = bezeichnung.KuerzeAuf(15)
            };
            wgr.SetzeStandardwerte();
            return wgr;
        }

        private void _ErstelleFilterFuer(string warengruppe)
        {
            var selectInErg = _ErstelleSelectInFilterAus(warengruppe);
            // One SelectIn criterion on the code column with a comma-separated list of values.
            _Filter.Add(Filterkriterium.FilterkriteriumFuer<Wgru>(Filtertyp.Filter, Operator.SelectIn, w => w.wgru_warengrp, selectInErg));
        }

        private string _ErstelleSelectInFilterAus(string warengruppe)
        {
            var warengruppen = string.Empty;
            // For "ABC" the loop builds "A", then "A,AB", then "A,AB,ABC". The first prefix has no
            // leading comma.
            for (var dieWarengruppeInStueckeTeilen = 1; dieWarengruppeInStueckeTeilen <= warengruppe.Length; dieWarengruppeInStueckeTeilen++)
            {
                warengruppen = string.IsNullOrEmpty(warengruppen)
                               ? warengruppe.Substring(0, dieWarengruppeInStueckeTeilen)
                               : $"{warengruppen},{warengruppe.Substring(0, dieWarengruppeInStueckeTeilen)}";
            }
            return warengruppen;
        }

        private FehlerObjekt _PruefeWarengruppe(string warengruppe)
        {
            if (warengruppe == null)
            {
                return new FehlerObjekt(StaticsResourcen.Resourcen["Fehler_beim_Speichern_der_Warengruppe_mit_Hierarchie_Die_Warengruppe_darf_nicht_null_sein"]);
            }

            // Leading and trailing blanks do not count toward the minimum of 3. The prefixes,
            // however, are later cut from the untrimmed value.
            if (warengruppe.Trim().Length < 3)
            {
                return new FehlerObjekt(StaticsResourcen.Resourcen["Fehler_beim_Speichern_der_Warengruppe_mit_Hierarchie_Die_Warengruppe_muss_eine_Mindestlänge_von_3_haben"]);
            }

            return new FehlerObjekt();
        }
    }
}
