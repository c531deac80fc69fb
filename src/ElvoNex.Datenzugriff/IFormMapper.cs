/*
 * Form mapper adding HoleNeuesKennzeichen, a string result from server parameters.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFormMapper : IDatenMapper<Form>
    {
        string HoleNeuesKennzeichen(ServerParameter parameter);
    }
}
