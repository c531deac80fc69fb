/*
 * Parameter counterpart of IBuchungUpdateBkorAuswertungsdaten, carrying the same KeyAgru, KeyAaus
 * and AbDatum as settable properties.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterUpdateBkorAuswertungsdaten : IBuchungsparameter
    {
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
        DateTime AbDatum { get; set; }
    }
}
