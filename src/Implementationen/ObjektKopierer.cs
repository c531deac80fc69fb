using System.Reflection;

namespace Implementationen
{
    /// <summary>
    /// Kopiert ein Objekt flach: ein neues Objekt mit denselben Feldwerten.
    /// </summary>
    public class ObjektKopierer : IObjektKopierer
    {
        private static readonly MethodInfo _Kopiere = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public T KopiereObjekt<T>(T objekt)
        {
            return (T)_Kopiere.Invoke(objekt, null);
        }
    }
}
