/*
 * Key generator set up with the "akvk" name, which it passes to its base class.
 */
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class AkvkSchluesselGenerator : SchluesselGenerator
    {
        public AkvkSchluesselGenerator()
            : base("akvk")
        {
        }
    }
}
