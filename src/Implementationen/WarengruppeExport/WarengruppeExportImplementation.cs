/*
 * Exports item groups. Exportiere makes sure a mapper exists and asks the name builder for the
 * target file. It then lets the mapper read the filtered data and write it to that file, and
 * returns the file name. The parameterless constructor leaves the mapper null, so the mapper is
 * created from the first call's server parameters and kept for later calls.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    [SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1300:ElementsMustBeginWithUpperCaseLetter", Justification = "exakter Tabellenname")]
    public class WarengruppeExportImplementation : IWarengruppeExportImplementation
    {
        private IWarengruppeMapper _Mapper;
        private readonly IWarengruppeExportDateinamenErsteller _DateinamenErsteller;

        public WarengruppeExportImplementation()
            : this(null, new WarengruppeExportDateinamenErsteller())
        { }

        public WarengruppeExportImplementation(IWarengruppeMapper mapper, IWarengruppeExportDateinamenErsteller dateinamenErsteller)
        {
            _Mapper = mapper;
            _DateinamenErsteller = dateinamenErsteller;
        }

        public string Exportiere(ServerParameter serverParameter, List<Filterkriterium> filterParameter)
        {
            _ErzeugeMapper(serverParameter);
            // The builder returns an empty string on failure, and that value is still passed to
            // the mapper and returned.
            string exportDateiname = _DateinamenErsteller.Erstelle(serverParameter);
            _Mapper.ErmittelUndSchreibeDaten(serverParameter, filterParameter, exportDateiname);
            return exportDateiname;
        }

        private void _ErzeugeMapper(ServerParameter serverParameter)
        {
            if (_Mapper == null)
            {
                _Mapper = DatenMapperFabrik.Erzeuge<IWarengruppeMapper>(serverParameter);
            }
        }
    }
}
