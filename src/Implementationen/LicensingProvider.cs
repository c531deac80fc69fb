using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Prüft gegen die Lizenz aus dbo.lize (<see cref="ILizeService.LadeLizenz"/>); ohne Zeile ist nichts lizenziert.
    /// </summary>
    public class LicensingProvider : ILicensingProvider
    {
        private readonly ILizeService _LizeService;

        public LicensingProvider(ILizeService lizeService)
        {
            _LizeService = lizeService;
        }

        /// <summary>
        /// Eine Kasse darf neu angelegt werden, wenn die Lizenz das Modul <see cref="LizenzModule.Standard"/> freischaltet.
        /// </summary>
        public bool IstKasseNeuanlageLizenziert(ServerParameter serverParameter)
        {
            var lizenz = _LizeService.LadeLizenz(serverParameter);
            return ((LizenzModule)lizenz.lize_module).HasFlag(LizenzModule.Standard);
        }
    }
}
