namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Spaltennamen der <see cref="Vert">Verteilung</see>, die in Filtern genannt werden.
    /// </summary>
    public static class EigenschaftenVert
    {
        public const string vert_bez = "vert_bez";

        public const string vert_vert = "vert_vert";
    }
}
