namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Bitposition eines Barcodesuchers in Option 108 (0 ist der IPOS-Barcode, 1 die Fremd-EAN).
    /// </summary>
    public enum BarcodeSucherNummer
    {
        AIND = 2
    }
}
