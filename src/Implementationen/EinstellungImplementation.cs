/*
 * Serves Einstellung records. Reads return only the requesting editor's entries, or the default
 * editor's entries when it has none. Saves match each record by its control, label and editor
 * values, so the base save method can find an existing entry to update.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.ServiceModel;
namespace Implementationen
{
    public class EinstellungImplementation : BenutzerDatenImplementation<Einstellung,IEinstellungMapper>,IEinstellungService
    {
        public EinstellungImplementation():this(new EinstellungMapper())
        {}

        public EinstellungImplementation(IEinstellungMapper mapper) : base(mapper)
        { }

        public EinstellungImplementation(IEinstellungMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<Einstellung> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // The base query runs first, and the editor narrowing is applied to its full result.
            return WendeBenutzerFilterAn(parameter, base.HoleAlleFuerFilter(parameter, filterkriterien));
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereOderAktualisiereListe(IList<Einstellung> einstellungen, ServerParameter serverParameter)
        {
            FehlerObjekt fehler = new FehlerObjekt();
            // Each record is saved on its own, and its error messages are added to one shared
            // FehlerObjekt. An empty list gives a FehlerObjekt with no messages added.
            foreach (var einst in einstellungen)
            {
                fehler.AddRange(this.SpeichereOderAktualisiere(serverParameter, einst, this.ErzeugeFilter(einst)).Fehlermeldungen);
            }
            return fehler;
        }

        /// <summary>
        /// These three values act as the lookup key for an update. Two settings with equal control,
        /// label and editor therefore match the same stored entry.
        /// </summary>
        protected override List<Expression<Func<Einstellung, object>>> ZuFilterndeEigenschaften()
        {
            return new List<Expression<Func<Einstellung, object>>>
                   {
                       x => x.einst_control,
                       x => x.einst_bez,
                       x => x.einst_editor
                   };
        }

        protected override Expression<Func<Einstellung, object>> EditorEigenschaft()
        {
            return x => x.einst_editor;
        }
    }
}
