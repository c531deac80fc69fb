/*
 * In-process contract without WCF attributes that takes an option number and an Action<int>
 * callback and returns nothing.
 */
using System;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IOptionsErmittler
    {
        void ErmittleIntWertFuer(ServerParameter parameter, int optionsNummer, Action<int> undFuehreDannAus);
    }
}
