/*
 * Mapper for Form records; all of its behavior comes from DatenMapperBasis<Form>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FormMapper : DatenMapperBasis<Form>, IFormMapper
    {
    }
}
