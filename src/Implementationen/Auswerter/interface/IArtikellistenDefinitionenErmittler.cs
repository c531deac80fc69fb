/*
 * Contract that fetches ArtikellistenDefinitionen for the context carried by the server
 * parameters.
 */
namespace Implementationen
{
    public interface IArtikellistenDefinitionenErmittler
    {
        GlobaleDefinitionen.ArtikellistenDefinitionen HoleArtikellistenDefinitionen(GlobaleDefinitionen.ServerParameter serverParameter);
    }
}
