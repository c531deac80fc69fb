/*
 * Declares BuchungDispoVerteilung as an empty class with no members.
 */
namespace GlobaleDefinitionen.Buchungen
{
    public class BuchungDispoVerteilung
    {
    }
}
