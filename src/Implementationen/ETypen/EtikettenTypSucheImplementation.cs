/*
 * Searches label type files. It takes the label names without extension from the report file
 * helper, using the pattern held in _DateiMuster. It keeps names whose upper-cased form contains
 * the search text after "*" and "%" are removed, and numbers the matches from 1 in list order. Any
 * exception is logged and turned into a successful empty result. The remaining members pass
 * straight to the report file helper, and copying uses the same file pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using System.Collections.ObjectModel;
using ElvoNex;
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    using ElvoNex.Backend.Basis;

    public class EtikettenTypSucheImplementation : IEtikettenTypSucheImplementation
    {
        /// <summary>
        /// Set to "*.lbl" by the constructor; it is public, and a changed value applies to both
        /// search and copy.
        /// </summary>
        public string _DateiMuster;
        protected readonly IReportDateienErmittler _ReportDateienErmittler;

        public EtikettenTypSucheImplementation() : this(new ReportDateienErmittler()) { }

        public EtikettenTypSucheImplementation(IReportDateienErmittler reportDateienErmittler)
        {
            _ReportDateienErmittler = reportDateienErmittler;
            _DateiMuster = "*.lbl";
        }

        public Ergebnis<ObservableCollection<IAbbildung>> HoleSuchergebnisFuer(
            ServerParameter parameter, 
            string suchText,
            int maximaleAnzahlTreffer,
            GruppierungsebeneTyp gruppierungsebeneTyp,
            string filter = "")
        {
            try
            {
                return _HoleSuchergebnisFuer(parameter, suchText);
            }
            catch (Exception ex)
            {
                // The caller gets a successful empty list, the same as for no match; only the log
                // shows the error.
                LogSchreiber.SchreibeException(ex,  parameter.UserId, "IPOS");
                return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(new ObservableCollection<IAbbildung>());
            }
        }

        private Ergebnis<ObservableCollection<IAbbildung>> _HoleSuchergebnisFuer(
            ServerParameter parameter,
            string suchText)
        {
            var dateiliste = _ReportDateienErmittler.HoleEtikettenOhneEndung(parameter, _DateiMuster);

            // With no label files the search text is never processed.
            if (!dateiliste.Any())
            {
                return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(new ObservableCollection<IAbbildung>());
            }

            var suchergebnis = _ErstelleEtikettenliste(suchText, dateiliste);
            return Ergebnis<ObservableCollection<IAbbildung>>.Erfolg(new ObservableCollection<IAbbildung>(suchergebnis));
        }

        private IEnumerable<EtikettentypSuche> _ErstelleEtikettenliste(string suchText, IEnumerable<string> dateiliste)
        {
            // Example: "*ab%" becomes "AB", so "Abc_Etikett" matches. A null or empty text becomes
            // "", and every file matches.
            suchText = _EntferneSonderzeichenAusSuchText(suchText).ToUpper();
            // Kennzeichen is a running number 1, 2, 3… in the order of matching files, so it
            // changes when files are added or removed.
            int lfdNr = 1;

            var etikettenTypsuche = new List<EtikettentypSuche>();
            foreach (var elem in dateiliste.Where(d => d.ToUpper().Contains(suchText)))
            {
                etikettenTypsuche.Add(new EtikettentypSuche
                {
                    EtikettentypBezeichnung = elem,
                    EtikettentypKennzeichen = lfdNr++
                });
            }
            return etikettenTypsuche;
        }

        private string _EntferneSonderzeichenAusSuchText(string suchText)
        {
            // Null is treated as empty text, so every file matches.
            suchText = suchText ?? string.Empty;
            return (suchText.ToUpper().Replace("*", string.Empty).Replace("%", string.Empty));
        }

        #region IEtikettenTypService
        public string EtikettenPfad(ServerParameter serverParameter)
        {
            return _ReportDateienErmittler.EtikettenPfad(serverParameter);
        }

        public FehlerObjekt Loesche(ServerParameter serverParameter, string etikett)
        {
            return _ReportDateienErmittler.Loesche(serverParameter, etikett);
        }

        public string NameOhneErweiterung(string etikett)
        {
            return _ReportDateienErmittler.NameOhneErweiterung(etikett);
        }

        public FehlerObjekt KopiereEtikettenVonSeppInIpos(ServerParameter parameter)
        {
            return _ReportDateienErmittler.KopiereDieEtiketten(parameter, _DateiMuster);
        }
        #endregion
    }
}
