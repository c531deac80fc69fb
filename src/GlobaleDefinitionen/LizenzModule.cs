using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Module, die eine <see cref="Lize">Lizenz</see> freischaltet (lize_module als Bitfeld).
    /// </summary>
    [Flags]
    public enum LizenzModule
    {
        Standard = 1,
        Kundenbestellung = 2,
        Preismodul = 4,
        Retouren = 8,
        Infoterminal = 16,
        MehrfachauswahlReports = 32,
        OrderResponse = 64,
        Rechnungskontrolle = 128,
        EasyLimit = 256
    }
}
