namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Ausgabeoptionen der KER: bis zu drei Gruppierkriterien (<see cref="KerGruppierkriterienEnum"/>, mit ihrem
    /// Schlüssel), keine Gruppierung oder die Monatsfrequenz.
    /// </summary>
    public class KerFilterAusgabeoptionen
    {
        public bool KeineGruppierung { get; set; }

        public int KeyGruppierung1 { get; set; }

        public int KeyGruppierung2 { get; set; }

        public int KeyGruppierung3 { get; set; }

        public int? Gruppierung1Schluessel { get; set; }

        public int? Gruppierung2Schluessel { get; set; }

        public int? Gruppierung3Schluessel { get; set; }

        public bool MitMonatsfrequenz { get; set; }

        public bool HatKeineGruppierungNachGruppierkriterienEnum(KerGruppierkriterienEnum kriterium)
        {
            return KeineGruppierung || (KeyGruppierung1 != (int)kriterium && KeyGruppierung2 != (int)kriterium && KeyGruppierung3 != (int)kriterium);
        }
    }
}
