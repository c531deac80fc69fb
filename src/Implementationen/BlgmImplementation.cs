/*
 * Exposes the Blgm service through the shared ImplementationenBasis, using a BlgmMapper by
 * default.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Mailtexte der Mailkonten (dbo.blgm).
    /// </summary>
    public class BlgmImplementation : ImplementationenBasis<Blgm, IBlgmMapper>, IBlgmService
    {
        public BlgmImplementation() : base(new BlgmMapper())
        { }

        /// <summary>
        /// This constructor lets a caller pass in any IBlgmMapper in place of the default.
        /// </summary>
        public BlgmImplementation(IBlgmMapper mapper) : base(mapper)
        { }
    }
}
