/*
 * Parameters for SWR_Preislagen_Aktualisieren: KeyAgru and the byte-sized KeyAaus.
 */
namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterSwrPreislagenAktualisieren : IBuchungsparameterSwrPreislagenAktualisieren
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
    }
}
