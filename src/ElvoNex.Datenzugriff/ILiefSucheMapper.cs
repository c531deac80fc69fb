/*
 * Declares a second mapper contract over LiefSuche records, separate from
 * ILiefSucheManuelleAnlageMapper, with no members of its own.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILiefSucheMapper : IDatenMapper<LiefSuche>
    {
    }
}
