/*
 * Mapper for Guta records whose Kennzeichenspalte is overridden to the column guta_nummer.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GutaMapper : DatenMapperBasis<Guta>, IGutaMapper
    {
        protected override string Kennzeichenspalte => "guta_nummer";
    }
}
