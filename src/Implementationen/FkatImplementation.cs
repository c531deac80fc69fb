using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Klasse FkatImplementation von der Basisklasse ImplementationenBasis des Namespaces Implementationen
    /// </summary>
    public class FkatImplementation : ImplementationenBasis<Fkat, IFkatMapper>, IFkatService
    {
        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FkatImplementation
        /// </summary>
        public FkatImplementation(IFkatMapper mapper)
            : base(mapper)
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FkatImplementation
        /// </summary>
        public FkatImplementation()
            : base(new FkatMapper())
        {
        }

        /// <summary>
        /// Holt Instanzen von Fkat anhand eines Strings.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <param name="suchstring">Der Suchstring</param>
        /// <returns>Die Liste der Instanzen der Klasse Fkat.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Fkat> HoleNachBezeichnung(
            ServerParameter serverParameter, 
            string suchstring)
        {
            // There is only one criterion, so the And filter type does not combine it with
            // anything here.
            var filters = new List<Filterkriterium>();
            // The search text is wrapped in % on both sides, so LIKE matches it anywhere within
            // the description. A null search text concatenates as empty, giving "%%", which
            // matches every non-null description. Any % or _ typed by the caller also acts as a
            // wildcard, because the text is not escaped.
            filters.Add(new Filterkriterium { Filtertyp = Filtertyp.FilterTypAnd, Operator = Operator.Like, Tabellenfeld = Fkat.DBTabMemberFkat_bez, Wert = "%" + suchstring + "%" });

            return HoleAlleFuerFilter(serverParameter, filters);
        }

        /// <summary>
        /// Holt alle Instanzen der Klasse Fkat, sortiert nach fkat_fkat.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <returns>Die ObservableCollection der Instanzen der Klasse Fkat.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Fkat> AlleSortiertLaden(ServerParameter serverParameter)
        {
            // The sort order comes entirely from the mapper; nothing is re-sorted here.
            return Mapper.HoleAlleSortiert(serverParameter);
        }

        /// <summary>
        /// Holt alle Instanzen der Klasse Fkat, sortiert nach fkat_fkat und gruppiert.
        /// </summary>
        /// <param name="serverParameter">Der Serverparameter.</param>
        /// <returns>Die ObservableCollection der Instanzen der Klasse Fkat.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Fkat> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter)
        {
            // Grouping and distinctness are done by the mapper query, so this may return fewer
            // rows than AlleSortiertLaden.
            return Mapper.HoleAlleSortiertDistinct(serverParameter);
        }
    }
}
