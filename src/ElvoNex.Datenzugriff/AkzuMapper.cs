/*
 * Mapper for Akzu that gives each new row a key from a SchluesselGenerator for table akzu before
 * the base class saves the list.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AkzuMapper : DatenMapperBasis<Akzu>, IAkzuMapper
    {
        private readonly SchluesselGenerator _SchluesselGenerator = new SchluesselGenerator("akzu");

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            base.InitialisiereMapper(dbZugriff);
            // The generator receives the same access as the mapper, after the base class has been
            // initialised.
            _SchluesselGenerator.Initialisiere(dbZugriff);
        }

        /// <summary>
        /// Speichert die Zugaben, jede neue mit einem neuen Schlüssel.
        /// </summary>
        public override void SpeichereListe(ServerParameter parameter, IList<Akzu> liste)
        {
            // Only entries with status Neu get a key, one per entry; existing entries keep theirs.
            foreach (var zugabe in liste.Where(x => x.Status == ElementStatus.Neu))
            {
                zugabe.akzu_key_akzu = _SchluesselGenerator.HoleSchluesselFuer(parameter);
            }
            base.SpeichereListe(parameter, liste);
        }
    }
}
