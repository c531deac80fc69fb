namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die kleinste Münze, auf die Preise gerundet werden (Option 350).
    /// </summary>
    public enum Kleinstemuenzeinheit
    {
        Cent,
        FuenfCent,
        ZehnCent
    }
}
