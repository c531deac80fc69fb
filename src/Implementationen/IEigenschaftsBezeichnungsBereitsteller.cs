/*
 * Contract for resolving a grouping level's label, given a default label to fall back on.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IEigenschaftsBezeichnungsBereitsteller
    {
        string ErmittelBezeichnung(GruppierungsebeneTyp gruppierungsebeneTyp, string standardBezeichnung);
    }
}
