/*
 * In-process contract without WCF attributes that derives a single decimal from ek and vk.
 */
namespace Implementationen
{
    public interface IKennzahlenBerechnerMitKalkulation
    {
        decimal BerechneRohertrag(decimal ek, decimal vk);
    }
}
