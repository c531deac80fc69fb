/*
 * Mapper for Sybe; all behaviour comes from BerechtigungDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class SybeMapper : BerechtigungDatenMapper<Sybe>, ISybeMapper
    {
    }
}
