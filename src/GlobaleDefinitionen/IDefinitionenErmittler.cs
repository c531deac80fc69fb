/*
 * Contract that returns BLDefinitionen for a list type, with a flag for whether
 * inklArtDefinitionen are included.
 */
namespace GlobaleDefinitionen
{
    public interface IDefinitionenErmittler
    {
        BLDefinitionen ErmittleDefinitionenFuerBilderliste(ServerParameter serverParameter, string listentyp, bool inklArtDefinitionen);
    }
}
