namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie die Kalkulation berechnet wird: VkDurchEk ist VK / EK.
    /// </summary>
    public enum KalkulationsBerechnungsart
    {
        VkDurchEk
    }
}
