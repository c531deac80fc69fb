using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Operationen auf den Filtern in dbo.makro, auf denen <see cref="MakroFilterImplementation"/> aufbaut.
    /// </summary>
    public abstract class MakroImplementation : ImplementationenBasis<Makro, IMakroMapper>
    {
        protected MakroImplementation() : base(DatenMapperFabrik.Erzeuge<IMakroMapper>())
        {
        }
    }
}
