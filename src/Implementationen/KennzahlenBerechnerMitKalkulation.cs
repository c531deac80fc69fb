/*
 * Keeps an IKalkulationsBerechner given at construction and computes Rohertrag by plain
 * subtraction.
 */
namespace Implementationen
{
    /// <summary>
    /// Kennzahlen zu einem Kalkulationsberechner: Rohertrag = VK - EK.
    /// </summary>
    public class KennzahlenBerechnerMitKalkulation : IKennzahlenBerechnerMitKalkulation
    {
        private readonly IKalkulationsBerechner _KalkulationsBerechner;

        public KennzahlenBerechnerMitKalkulation(IKalkulationsBerechner kalkulationsBerechner)
        {
            _KalkulationsBerechner = kalkulationsBerechner;
        }

        public decimal BerechneRohertrag(decimal ek, decimal vk)
        {
            // There is no rounding or sign check: EK 40 and VK 100 give 60, while EK 100 and VK 80
            // give -20.
            return vk - ek;
        }
    }
}
