/*
 * Service for Futt records that can produce a prefilled record that has not been stored yet. The
 * mapper supplies a new Kennzeichen value. The new record gets the caller's Mandant and editor,
 * the current time from DatumsBereitsteller, an empty description and the status Neu.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementierung des FuttService.
    /// </summary>
    public class FuttImplementation : ImplementationenBasis<Futt, IFuttMapper>, IFuttService
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FuttImplementation"/>.
        /// </summary>
        /// <param name="mapper">Mapper.</param>
        public FuttImplementation(IFuttMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FuttImplementation"/> mit dem Standardmapper FuttMapper
        /// </summary>
        public FuttImplementation() : base(new FuttMapper())
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Futt ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Failures, including those from the mapper query, are logged and yield null instead
            // of an exception reaching the client.
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        private Futt _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // This query is the only database access here; nothing is written, and the record
            // exists only in memory until it is saved elsewhere.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);

            Futt futt = new Futt();
            futt.futt_mandant = serverParameter.Mandant;
            futt.futt_bez = string.Empty;
            futt.futt_futter = neuesKennzeichen;
            futt.futt_editor = serverParameter.Editor;
            futt.futt_editdat = DatumsBereitsteller.Jetzt();
            // Status Neu marks the record as not yet stored.
            futt.Status = ElementStatus.Neu;

            return futt;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
