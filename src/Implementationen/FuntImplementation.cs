/*
 * Service for Funt records that adds a text search on the description column and two sorted loads
 * on top of the shared base behaviour, each handing its query straight to the mapper.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Implementationen
{
    public class FuntImplementation : ImplementationenBasis<Funt, IFuntMapper>, IFuntService
    {
        public FuntImplementation(IFuntMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Without a mapper argument, a FuntMapper is created directly.
        /// </summary>
        public FuntImplementation() : base(new FuntMapper())
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Funt> HoleNachBezeichnung(ServerParameter serverParameter, string suchString)
        {
            List<Filterkriterium> filterkriterien = new List<Filterkriterium>();
            // Matches funt_bez containing the search text anywhere: "Holz" becomes the pattern
            // %Holz%, and a null search text interpolates to %%.
            filterkriterien.Add(
                new Filterkriterium
                    {Operator = Operator.Like, Tabellenfeld = "funt_bez", Wert = $"%{suchString}%"});
            // Goes to the mapper directly, not through the base class filter method.
            return Mapper.HoleAlleFuerFilter(serverParameter, filterkriterien);
        }

        /// <summary>
        ///All sortierte laden.
        /// </summary>
        /// <param name="serverParameter">Der Server parameter.</param>
        /// <returns></returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Funt> AlleSortiertLaden(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleSortiert(serverParameter);
        }

        /// <summary>
        ///All sortiert und gruppiert laden.
        /// </summary>
        /// <param name="serverParameter">The server parameter.</param>
        /// <returns></returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Funt> AlleSortiertUndGruppiertLaden(ServerParameter serverParameter)
        {
            // Differs from the sorted load only in the mapper call it makes.
            return Mapper.HoleAlleSortiertDistinct(serverParameter);
        }

    }
}
