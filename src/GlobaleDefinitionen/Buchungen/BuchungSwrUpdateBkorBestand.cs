/*
 * Declares BuchungSwrUpdateBkorBestand as an empty class with no members.
 */
namespace GlobaleDefinitionen.Buchungen
{
    public class BuchungSwrUpdateBkorBestand
    {
    }
}
