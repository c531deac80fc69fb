namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die festen Gruppierungen einer Auswertung, für die die Gruppierungsebenen erzeugt werden.
    /// </summary>
    public enum GruppierungsTyp
    {
        Limitplanungsblatt,
        Artikelliste,
        Artikelbestellungen,
        BereichsuebergreifendeLager,
        BereichsuebergreifendeLagerV2,
        BereichsuebergreifendesOv,
        DifferenzauswertungFilialbestaende,
        Filialbestaende,
        VerkaufszahlenJeFiliale
    }
}
