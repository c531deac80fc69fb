/*
 * Runs a voucher export in three steps: it makes sure a mapper exists, lets the file name creator
 * build the target path, and hands the filters and that path to the mapper, which reads and writes
 * the data. The returned string is that same path. If name creation fails, the creator logs the
 * error and gives an empty string, which is then passed on and returned.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.Collections.Generic;

namespace Implementationen
{
    public class GutscheinExportImplementation : IGutscheinExportImplementation
    {
        private IGutscheinMapper _Mapper;
        private readonly IGutscheinExportDateinamenErsteller _DateinamenErsteller;

        public GutscheinExportImplementation() : this(null, new GutscheinExportDateinamenErsteller())
        { }

        public GutscheinExportImplementation(IGutscheinMapper mapper, IGutscheinExportDateinamenErsteller dateinamenErsteller)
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
        /// With the parameterless constructor no mapper is injected, so one is built from the
        /// factory on the first export and kept for later ones.
        /// </summary>
        private void _ErzeugeMapper(ServerParameter serverParameter)
        {
            if (_Mapper is null)
            {
                _Mapper = DatenMapperFabrik.Erzeuge<IGutscheinMapper>(serverParameter);
            }
        }
    }
}
