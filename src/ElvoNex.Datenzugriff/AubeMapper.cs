/*
 * Mapper for Aube rows, inheriting the permission-table access of BerechtigungDatenMapper
 * unchanged.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AubeMapper : BerechtigungDatenMapper<Aube>, IAubeMapper
    {
    }
}
