namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Art eines Benutzers (benu_recordtyp).
    /// </summary>
    public enum RecordTyp
    {
        WinwaUser = 0,
        Sysop = 1
    }
}
