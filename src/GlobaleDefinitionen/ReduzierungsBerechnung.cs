namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wovon Reduzierungen berechnet werden.
    /// </summary>
    public enum ReduzierungsBerechnung
    {
        UrsprünglichenVkSollNutzen,
        VkSollReduzierenUmReduktionspreis
    }
}
