namespace Implementationen
{
    /// <summary>
    /// Kalkulation = VK / EK, Abschlag = (1 - 1 / Kalkulation) * 100, Rohertrag % = Rohertrag / VK * 100; 0, wo der Teiler 0 ist.
    /// </summary>
    public class KalkulationsBerechner : IKalkulationsBerechner
    {
        public decimal BerechneKalkulation(decimal ek, decimal vk)
        {
            return ek == 0 ? 0 : vk / ek;
        }

        public decimal BerechneAbschlagInProzentAusKalkulation(decimal kalkulation)
        {
            return kalkulation == 0 ? 0 : (1 - 1 / kalkulation) * 100;
        }

        public decimal BerechneRohertragInProzent(decimal rohertrag, decimal vk)
        {
            return vk == 0 ? 0 : rohertrag / vk * 100;
        }
    }
}
