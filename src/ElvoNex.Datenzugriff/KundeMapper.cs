using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Der Mapper des ganzen Kunden. Ein <see cref="Kunde"/> hat keine eigene Tabelle; gelesen wird seine Zeile in dbo.kund.
    /// </summary>
    public class KundeMapper : DatenMapperBasis<Kunde>, IKundeMapper
    {
        /// <summary>
        /// Die Kundenzeile mit kund_ist_mitarbeiter und kund_total_menge (offene Auswahlen); null, wenn es sie nicht gibt.
        /// </summary>
        public Kund ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlenHat(ServerParameter parameter, int keyKund)
        {
            return new KundMapper().LadeEinen(parameter, keyKund);
        }
    }
}
