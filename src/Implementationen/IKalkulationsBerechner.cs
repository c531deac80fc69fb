/*
 * In-process calculation contract without WCF attributes: three decimal functions over ek, vk,
 * kalkulation and rohertrag values.
 */
namespace Implementationen
{
    public interface IKalkulationsBerechner
    {
        decimal BerechneKalkulation(decimal ek, decimal vk);

        decimal BerechneAbschlagInProzentAusKalkulation(decimal kalkulation);

        decimal BerechneRohertragInProzent(decimal rohertrag, decimal vk);
    }
}
