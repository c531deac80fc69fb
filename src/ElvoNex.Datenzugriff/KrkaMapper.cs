/*
 * Overrides Kennzeichenspalte with krka_kartentyp, so inherited members that work on that column
 * use krka_kartentyp.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KrkaMapper : DatenMapperBasis<Krka>, IKrkaMapper
    {
        protected override string Kennzeichenspalte => "krka_kartentyp";
    }
}
