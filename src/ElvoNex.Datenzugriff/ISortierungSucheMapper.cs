/*
 * Declares the SortierungSuche mapper contract, inheriting every member from IDatenMapper and
 * adding none.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISortierungSucheMapper : IDatenMapper<SortierungSuche>
    {
    }
}
