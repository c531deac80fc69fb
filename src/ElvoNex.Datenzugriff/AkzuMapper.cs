using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AkzuMapper : DatenMapperBasis<Akzu>, IAkzuMapper
    {
    }
}
