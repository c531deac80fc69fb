using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AcodMapper : DatenMapperBasis<Acod>, IAcodMapper
    {
        public new int HoleNeuesKennzeichen(ServerParameter parameter)
        {
            return (int)HoleHoechstenWert(parameter, "acod_aktionscode") + 1;
        }
    }
}
