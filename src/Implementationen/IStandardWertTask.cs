using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Ein Teil des Ladens oder Speicherns von Standardwerten: überträgt Werte zwischen dem Element und der Liste der Standardwerte.
    /// </summary>
    public interface IStandardWertTask<T> where T : IAbbildung
    {
        void Ausfuehren(ServerParameter serverParameter, T abbildung, IList<Standardwert> standardwerte, string control);
    }
}
