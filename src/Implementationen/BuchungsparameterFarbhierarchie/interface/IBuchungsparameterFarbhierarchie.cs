/*
 * Booking parameters for the color hierarchy, adding only a settable Bezeichnung to
 * IBuchungsparameter.
 */
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public interface IBuchungsparameterFarbhierarchie : IBuchungsparameter
    {
        string Bezeichnung { get; set; }
    }
}
