/*
 * Lists the numbers that tag each Fehler; Unbestimmt comes first, so it is the default.
 */
namespace GlobaleDefinitionen
{
    public enum FehlerNummer
    {
        Unbestimmt,
        DatenbankFehler,
        Unbekannt,
        Undefiniert,
        Systemfehler,
        UnbehandelteException,
        ObjektBereitsInBenutzung,
        FehlerInVerteilungWirdNichtAkzeptiert
    }
}
