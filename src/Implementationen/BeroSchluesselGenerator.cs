/*
 * Key generator for roles, bound to the name "bero" through its base class.
 */
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class BeroSchluesselGenerator : SchluesselGenerator
    {
        public BeroSchluesselGenerator() : base("bero")
        {
        }
    }
}
