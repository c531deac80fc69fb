/*
 * Pairs a settable list of IStandardWertTask<T> sub-tasks with SpeichereStandardwerte, which
 * returns a FehlerObjekt for a T and a control string.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IStandardwerteSpeichern<T> where T : IAbbildung
    {
        List<IStandardWertTask<T>> SubTasks { get; set; }

        FehlerObjekt SpeichereStandardwerte(ServerParameter serverParameter, T abbildung, string control);
    }
}
