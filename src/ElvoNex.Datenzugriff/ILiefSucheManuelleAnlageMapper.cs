/*
 * Declares a mapper contract over LiefSuche records that adds no members to
 * IDatenMapper<LiefSuche>.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILiefSucheManuelleAnlageMapper : IDatenMapper<LiefSuche>
    {
    }
}
