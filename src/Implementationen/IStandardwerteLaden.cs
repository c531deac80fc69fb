/*
 * Pairs a settable list of IStandardWertTask<T> sub-tasks with LadeStandardwerte, which takes
 * filter criteria, a T and a control string.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IStandardwerteLaden<T> where T : IAbbildung
    {
        List<IStandardWertTask<T>> SubTasks { get; set; }

        void LadeStandardwerte(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, T abbildung, string control);
    }
}
