using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class VertMapper : DatenMapperBasis<Vert>, IVertMapper
    {
        /// <summary>
        /// Die höchste Verteilungsnummer (vert_vert) des Mandanten, 0 ohne Verteilung.
        /// </summary>
        public int HoleLetzteVerteilungsnummer(ServerParameter parameter)
        {
            return (int)HoleHoechstenWert(parameter, Kennzeichenspalte);
        }
    }
}
