/*
 * Service for Furn records with no operations of its own; all behaviour comes from the shared base
 * class, backed by a directly created FurnMapper.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
   #region Implementation
    public class FurnImplementation : ImplementationenBasis<Furn, IFurnMapper>, IFurnService
    {
        public FurnImplementation(IFurnMapper mapper) : base(mapper)
        {
        }

        public FurnImplementation() : base(new FurnMapper())
        {
        }
    }
    #endregion
}
