/*
 * Adds no members to ImplementationenBasis for Amko; its mapper is injected or, by default, a new
 * AmkoMapper.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AmkoImplementation : ImplementationenBasis<Amko, IAmkoMapper>, IAmkoService
    {
        public AmkoImplementation(IAmkoMapper mapper) : base(mapper)
        {
        }

        public AmkoImplementation()
            : base(new AmkoMapper())
        {
        }
    }
}
