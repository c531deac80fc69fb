/*
 * Session whose single call passes an IDbZugriff to a caller function and yields a FehlerObjekt.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IDbSession
    {
        FehlerObjekt FuehreInTransaktionAus(Func<IDbZugriff, FehlerObjekt> funktion);
    }
}
