/*
 * Booking parameters for the Wgru hierarchy, adding only a settable Bezeichnung to
 * IBuchungsparameter.
 */
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public interface IBuchungsparameterWgruhierarchie : IBuchungsparameter
    {
        string Bezeichnung { get; set; }
    }
}
