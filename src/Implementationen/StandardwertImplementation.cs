/*
 * Serves Standardwert records with the same editor rule as the other user data services. Reads
 * narrow the base result to the caller's editor and fall back to the default editor. List saves
 * use the control, label and editor values of each entry as the criteria for the base save method.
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
    public class StandardwertImplementation : BenutzerDatenImplementation<Standardwert, IStandardwertMapper>,IStandardwertService
    {
        public StandardwertImplementation()
            : this(new StandardwertMapper())
        { }

        public StandardwertImplementation(IStandardwertMapper mapper)
            : base(mapper)
        { }

        public StandardwertImplementation(IStandardwertMapper mapper, IDbSessionFactory sessionFactory )
            : base(mapper, sessionFactory)
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereOderAktualisiereListe(IList<Standardwert> standardwerte, ServerParameter serverParameter)
        {
            FehlerObjekt fehler = new FehlerObjekt();
            // Each entry builds its own filter before it is saved. Errors from all entries are
            // gathered in one FehlerObjekt, not just the first failure.
            foreach (var sw in standardwerte)
            {
                fehler.AddRange(this.SpeichereOderAktualisiere(serverParameter, sw, this.ErzeugeFilter(sw)).Fehlermeldungen);
            }
            return fehler;
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override ObservableCollection<Standardwert> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            // The filter criteria reach only the base query. The editor narrowing happens
            // afterwards, in memory.
            return WendeBenutzerFilterAn(parameter,base.HoleAlleFuerFilter(parameter, filterkriterien));
        }

        protected override List<Expression<Func<Standardwert, object>>> ZuFilterndeEigenschaften()
        {
            return new List<Expression<Func<Standardwert, object>>>
                   {
                       x => x.stand_control,
                       x => x.stand_bez,
                       x => x.stand_editor
                   };
        }

        /// <summary>
        /// WerteFuer casts this value to short, so stand_editor must yield a short.
        /// </summary>
        protected override Expression<Func<Standardwert, object>> EditorEigenschaft()
        {
            return x => x.stand_editor;
        }
    }
}
