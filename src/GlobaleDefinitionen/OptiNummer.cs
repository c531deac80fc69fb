namespace GlobaleDefinitionen
{
    /// <summary>
    /// Nummern (opti_option) von Optionen. 5003 ist das IPOS-Basisverzeichnis, das auch der ReportDateienErmittler liest.
    /// </summary>
    public enum OptiNummer
    {
        IPOS_EXE_Pfad = 5003
    }
}
