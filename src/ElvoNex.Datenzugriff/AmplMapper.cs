/*
 * Mapper for Ampl, using only what DatenMapperBasis provides.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AmplMapper : DatenMapperBasis<Ampl>, IAmplMapper
    {
    }
}
