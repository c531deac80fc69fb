/*
 * Generic contract without WCF attributes: KopiereObjekt takes a value of type T and returns a
 * value of the same type T.
 */
namespace Implementationen
{
    public interface IObjektKopierer
    {
        T KopiereObjekt<T>(T objekt);
    }
}
