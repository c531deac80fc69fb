/*
 * Mapper for Acod; a new key is the highest acod_aktionscode plus one, and `new` hides the base
 * method.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AcodMapper : DatenMapperBasis<Acod>, IAcodMapper
    {
        protected override string Kennzeichenspalte => "acod_aktionscode";

        public new int HoleNeuesKennzeichen(ServerParameter parameter)
        {
            return (int)HoleHoechstenWert(parameter, Kennzeichenspalte) + 1;
        }
    }
}
