/*
 * Contract for validating a manual distribution and writing it into a Vert element, with errors
 * returned as FehlerObjekt.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IManuelleVerteilungPruefer
    {
        FehlerObjekt VerteilungErstellen(ServerParameter parameter, Vert element);
    }
}
