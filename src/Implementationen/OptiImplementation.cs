/*
 * Every typed getter calls HoleStringWert, which loads the row for the option number through the
 * mapper, takes its opti_wert and then interprets that text. The variants without a default pass
 * false or 0 into their MitDefault counterparts, so a missing option reads as false or 0.
 */
using System.Collections.ObjectModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Liest die Optionen des Mandanten aus der Tabelle dbo.opti. Ein Wahrheitswert ist "1" für wahr.
    /// </summary>
    public class OptiImplementation : ImplementationenBasis<Opti, IOptiMapper>, IOptiService
    {
        public OptiImplementation() : base(new OptiMapper())
        {
        }

        public OptiImplementation(IOptiMapper mapper) : base(mapper)
        {
        }

        public bool HoleBoolWert(ServerParameter serverParameter, int option)
        {
            return HoleBoolWertMitDefault(serverParameter, option, false);
        }

        public bool HoleBoolWertMitDefault(ServerParameter serverParameter, int option, bool standardwert = false)
        {
            var wert = HoleStringWert(serverParameter, option);
            // Only the trimmed text "1" is true: " 1 " gives true, while "0", "true" or an empty
            // string give false. The standardwert applies only when the value is null.
            return wert == null ? standardwert : wert.Trim() == "1";
        }

        public int HoleIntWert(ServerParameter serverParameter, int option)
        {
            return HoleIntWertMitDefault(serverParameter, option, 0);
        }

        public int HoleIntWertMitDefault(ServerParameter serverParameter, int option, int standardwert = 0)
        {
            // int.TryParse fails on null, empty, non-numeric or too large text, so "abc", "1.5" or
            // "99999999999" give standardwert, while " 12 " gives 12.
            return int.TryParse(HoleStringWert(serverParameter, option), out var wert) ? wert : standardwert;
        }

        public string HoleStringWert(ServerParameter serverParameter, int option)
        {
            // The null-conditional operator turns a missing row into null instead of an exception,
            // and the MitDefault variants test for that null.
            return Mapper.LadeEinen(serverParameter, option)?.opti_wert;
        }

        public string HoleStringWertMitDefault(ServerParameter serverParameter, int option, string standardwert)
        {
            return HoleStringWert(serverParameter, option) ?? standardwert;
        }

        public ObservableCollection<Opti> HoleOptionenMitKeyListeFuer(ServerParameter serverParameter, string optionen)
        {
            // Unlike the getters, this loads whole Opti rows, for all keys in optionen at once,
            // through a SelectIn filter on opti_option.
            return Mapper.HoleAlleFuerFilter(serverParameter,
                Filterkriterium.FilterkriterienFuer<Opti>(Filtertyp.Und, Operator.SelectIn, x => x.opti_option, optionen));
        }
    }
}
