/*
 * A Berechnungsart passed to the constructor takes precedence. Otherwise each call to
 * ErzeugeKalkulationsBerechner asks IOptiService for the option's int value, with VkDurchEk as the
 * default. In OptiImplementation, that default also covers an option that is missing or not
 * numeric.
 */
using System;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Gibt den Kalkulationsberechner der angegebenen Berechnungsart, ohne Angabe den der Option des Mandanten.
    /// </summary>
    public class KalkulationsBerechnerFabrik
    {
        private readonly ServerParameter _ServerParameter;
        private readonly IOptiService _OptiService;
        private readonly KalkulationsBerechnungsart? _KalkulationsBerechnungsart;

        public KalkulationsBerechnerFabrik(ServerParameter serverParameter, IOptiService optiService, KalkulationsBerechnungsart? kalkulationsBerechnungsart = null)
        {
            _ServerParameter = serverParameter;
            _OptiService = optiService;
            _KalkulationsBerechnungsart = kalkulationsBerechnungsart;
        }

        public IKalkulationsBerechner ErzeugeKalkulationsBerechner()
        {
            // The option is read again on every call and not cached. An int that matches no enum
            // member still casts and ends in the default branch below.
            var berechnungsart = _KalkulationsBerechnungsart
                ?? (KalkulationsBerechnungsart)_OptiService.HoleIntWertMitDefault(_ServerParameter, (int)OptionenService.KalkulationsBerechnungsart, (int)KalkulationsBerechnungsart.VkDurchEk);
            switch (berechnungsart)
            {
                case KalkulationsBerechnungsart.VkDurchEk: return new KalkulationsBerechner();
                // Only VkDurchEk has a calculator, so any other Berechnungsart, whether passed in
                // or read from the option, throws here.
                default: throw new ArgumentOutOfRangeException("berechnungsart");
            }
        }
    }
}
