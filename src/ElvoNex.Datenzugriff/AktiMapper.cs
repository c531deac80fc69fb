using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AktiMapper : DatenMapperBasis<Akti>, IAktiMapper
    {
        /// <summary>
        /// Speichert die Aktion unter der nächsten freien Nummer und gibt diese zurück.
        /// </summary>
        public int ErzeugeNeueAktion(ServerParameter parameter, Akti akti)
        {
            akti.akti_aktion = (int)HoleHoechstenWert(parameter, "akti_aktion") + 1;
            akti.Status = ElementStatus.Neu;
            Speichere(parameter, akti);
            return akti.akti_aktion;
        }
    }
}
