/*
 * Reads an integer option through the injected IOptiService and passes it on. ErmittleIntWertFuer
 * fetches the value for the option number, stores it in _OptionsWert, and then calls the callback
 * synchronously with that value.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using System;

namespace Implementationen
{
    public class OptionsErmittler : IOptionsErmittler
    {
        #region Membervariable

        private readonly IOptiService _OptiService;

        /// <summary>
        /// Holds the value from the most recent ErmittleIntWertFuer call.
        /// </summary>
        private int _OptionsWert;

        #endregion

        #region Konstruktoren

        public OptionsErmittler(IOptiService optiService)
        {
            _OptiService = optiService;
        }

        #endregion

        public void ErmittleIntWertFuer(ServerParameter parameter, int optionsNummer, Action<int> undFuehreDannAus)
        {
            _OptionsWert = _OptiService.HoleIntWert(parameter, optionsNummer);
            undFuehreDannAus(_OptionsWert);
        }
    }
}
