/*
 * Supplies a user-configured label for a property grouping level. A fixed table maps six levels to
 * option numbers, and the option value is read through the injected IOptiService with the stored
 * server parameters. The default label is used instead when no value is set.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Bezeichnung, die der Kunde einer Artikeleigenschaft gegeben hat: der Text ihrer Option (Absatz 5101,
    /// Erlebnisklasse 5102, Form 5103, Futter 5104, Sohle 5105, Weite 5106), sonst die Standardbezeichnung.
    /// </summary>
    public class EigenschaftsBezeichnungsBereitsteller : IEigenschaftsBezeichnungsBereitsteller
    {
        /// <summary>
        /// Grouping levels not listed here never reach the service and always fall back to the
        /// default.
        /// </summary>
        private static readonly Dictionary<GruppierungsebeneTyp, int> _Optionen = new Dictionary<GruppierungsebeneTyp, int>
        {
            { GruppierungsebeneTyp.Absatz, 5101 },
            { GruppierungsebeneTyp.Erlebnisklasse, 5102 },
            { GruppierungsebeneTyp.Form, 5103 },
            { GruppierungsebeneTyp.Futter, 5104 },
            { GruppierungsebeneTyp.Sohle, 5105 },
            { GruppierungsebeneTyp.Weite, 5106 }
        };

        private readonly ServerParameter _Parameter;

        private readonly IOptiService _OptiService;

        public EigenschaftsBezeichnungsBereitsteller(ServerParameter parameter, IOptiService optiService)
        {
            _Parameter = parameter;
            _OptiService = optiService;
        }

        public string ErmittelBezeichnung(GruppierungsebeneTyp gruppierungsebeneTyp, string standardBezeichnung)
        {
            var bezeichnung = _Optionen.TryGetValue(gruppierungsebeneTyp, out var option) ? _OptiService.HoleStringWert(_Parameter, option) : null;
            // Null, empty or whitespace-only values count as unset; other values are trimmed, so "
            // Schaft " becomes "Schaft".
            return string.IsNullOrWhiteSpace(bezeichnung) ? standardBezeichnung : bezeichnung.Trim();
        }
    }
}
