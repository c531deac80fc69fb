/*
 * Reads, saves and deletes only dbo.makro rows whose makro_formular is the type name
 * ExportKundenFilterMakro.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ExportKundenFilterMakroMapper : FilterMakroMapperBasis<ExportKundenFilterMakro>, IExportKundenFilterMakroMapper
    {
    }
}
