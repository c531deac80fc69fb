using ElvoNex.Datenzugriff;

namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Die Mapperfabrik des Backends; sie erzeugt wie die <see cref="DatenMapperFabrik"/>.
    /// </summary>
    public static class DatenMapperFabrikBackendBasis
    {
        public static T Erzeuge<T>()
        {
            return DatenMapperFabrik.Erzeuge<T>();
        }
    }
}
