/*
 * Declares a public class that has no members and no behavior.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AeanBereinigeEanBeiGloeschtenArtikel
    {
    }
}
