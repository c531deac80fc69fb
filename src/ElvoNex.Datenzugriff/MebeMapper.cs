/*
 * Inherits all behaviour from BerechtigungDatenMapper and adds no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MebeMapper : BerechtigungDatenMapper<Mebe>, IMebeMapper
    {
    }
}
