/*
 * Runs a voucher history export: it makes sure a mapper exists, lets the file name creator build
 * the target path, and hands the filters and that path to the mapper, which reads and writes the
 * data. The returned string is that path. If name creation fails, the creator logs the error and
 * returns an empty string, which is passed on and returned.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace Implementationen
{
    public class GutscheinHistorieExportImplementation : IGutscheinHistorieExportImplementation
    {
        private IGutscheinHistorieMapper _Mapper;
        private readonly IGutscheinHistorieExportDateinamenErsteller _DateinamenErsteller;

        public GutscheinHistorieExportImplementation() : this(null, new GutscheinHistorieExportDateinamenErsteller())
        { }

        public GutscheinHistorieExportImplementation(IGutscheinHistorieMapper mapper, IGutscheinHistorieExportDateinamenErsteller dateinamenErsteller)
        {
            _Mapper = mapper;
            _DateinamenErsteller = dateinamenErsteller;
        }

        public string Exportiere(ServerParameter serverParameter, List<Filterkriterium> filterParameter)
        {
            _ErzeugeMapper(serverParameter);
            var dateiname = _DateinamenErsteller.Erstelle(serverParameter);
            _Mapper.ErmittelUndSchreibeDaten(serverParameter, filterParameter, dateiname);
            return dateiname;
        }

        /// <summary>
        /// A mapper is built from the factory only on the first export when none was injected, and
        /// then kept.
        /// </summary>
        private void _ErzeugeMapper(ServerParameter serverParameter)
        {
            if (_Mapper is null)
            {
                _Mapper = DatenMapperFabrik.Erzeuge<IGutscheinHistorieMapper>(serverParameter);
            }
        }
    }
}
