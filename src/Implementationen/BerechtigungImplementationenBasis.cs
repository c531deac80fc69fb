/*
 * Shared base for the per-role permission services, such as Aube. It reads distinct permission
 * rows and replaces a role's permissions as a whole: first it deletes all rows carrying the role's
 * key, then it inserts the given list. Subclasses supply two hooks, one to stamp each element with
 * the role key, editor, time and status, and one to name the role-key property used in the delete
 * filter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public abstract class BerechtigungImplementationenBasis<T1, T2> : ImplementationenBasis<T1, T2>, IBerechtigungImplementation<T1>
        where T1 : IAbbildung
        where T2 : IBerechtigungDatenMapper<T1>
    {
        protected BerechtigungImplementationenBasis(T2 mapper) : base(mapper)
        {
        }

        protected BerechtigungImplementationenBasis(T2 mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<T1> HoleDistinct(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleDistinct(parameter, filterkriterien);
        }

        /// <summary>
        /// Ersetzt die Berechtigungen der Rolle durch die übergebenen.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereAlle(ServerParameter parameter, IList<T1> liste, Bero rolle)
        {
            // rolle must not be null, since its key is read here. If the delete reports errors
            // nothing is inserted; a null list leaves the role with no rows of this kind.
            var fehler = LoescheBerechtigungenFuerRolle(parameter, rolle);
            if (fehler.HatFehler() || liste == null)
            {
                return fehler;
            }
            foreach (var element in liste)
            {
                // Every element is marked as new with the current role key, even if it came from
                // an earlier read, because the old rows were just deleted. DateTime.Now is read
                // once per element.
                SetzeWerte(element, rolle.bero_key_bero, parameter.Editor, System.DateTime.Now, ElementStatus.Hinzugefuegt);
            }
            return SpeichereListe(parameter, liste);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt LoescheBerechtigungenFuerRolle(ServerParameter parameter, Bero rolle)
        {
            // The filter matches the subclass's key column against the role key, so only this
            // role's rows are removed.
            return LoescheFuerFilter(parameter, Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.Gleich, GetPropertyNameFuerKeyBero(), rolle.bero_key_bero));
        }

        protected abstract void SetzeWerte(T1 element, int beroKeyBero, short editor, System.DateTime edidat, ElementStatus hinzugefuegt);
        protected abstract string GetPropertyNameFuerKeyBero();
    }
}
