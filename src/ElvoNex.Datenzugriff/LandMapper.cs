using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LandMapper : DatenMapperBasis<Land>, ILandMapper
    {
        public int ErmittleMaxLandLandNummer(ServerParameter parameter)
        {
            return (int)HoleHoechstenWert(parameter, "land_landnr");
        }

        /// <summary>
        /// Löscht das Land; der Fehler der Datenbank (etwa ihr Trigger, wenn eine Adresse das Land nutzt) geht an den Aufrufer.
        /// </summary>
        public override void Loesche(ServerParameter parameter, Land element)
        {
            base.Loesche(parameter, element);
            if (AktuelleFehlermeldungen.HatFehler())
            {
                throw new DataException(AktuelleFehlermeldungen.Fehlermeldungen[0].Fehlermeldung);
            }
        }
    }
}
