/*
 * Extends the Mwst mapper contract with single reads, by country plus keyMwkz or by mwkz type. It
 * also adds collection reads for the whole mandant or for one country.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMwstMapper : IDatenMapper<Mwst>
    {
        Mwst HoleFuerLandUndKey(ServerParameter parameter, string land, short keyMwkz);

        Mwst HoleFuerMandantUndMwkzTyp(ServerParameter parameter, short mwkzTyp);

        ObservableCollection<Mwst> HoleFuerMandant(ServerParameter parameter);

        ObservableCollection<Mwst> HoleFuerLand(ServerParameter parameter, string land);
    }
}
