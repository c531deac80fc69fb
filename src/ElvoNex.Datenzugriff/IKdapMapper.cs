/*
 * Kdap mapper adding an int maximum-key read scoped to one keyKund.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IKdapMapper : IDatenMapper<Kdap>
    {
        int ErmittleMaxKeyKdapFuer(ServerParameter parameter, int keyKund);
    }
}
