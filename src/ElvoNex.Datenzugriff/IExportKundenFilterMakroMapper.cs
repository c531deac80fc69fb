/*
 * Binds the filter macro mapper to ExportKundenFilterMakro, so Hole returns that type.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IExportKundenFilterMakroMapper : IFilterMakroMapper<ExportKundenFilterMakro>
    {
    }
}
