/*
 * Key generator whose base is configured with the table name "akep".
 */
using ElvoNex.Datenzugriff;

namespace Implementationen
{
    public class AkepSchluesselGenerator : SchluesselGenerator
    {
        public AkepSchluesselGenerator() : base("akep")
        {
        }
    }
}
