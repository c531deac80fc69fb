/*
 * Parameters for Update_Bkor_Auswertungsdaten: KeyAgru, the byte-sized KeyAaus and the start date
 * AbDatum.
 */
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterUpdateBkorAuswertungsdaten : IBuchungsparameterUpdateBkorAuswertungsdaten
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public DateTime AbDatum { get; set; }
    }
}
