/*
 * Finds the transfer directory from option 5002, rejects a missing value and makes sure the
 * directory exists. Subclasses can extend the path before it is created. The parameter and the
 * path are stored in fields during each call.
 */
using System;
using System.IO;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class TransferPfadErmittlerBasis : ITransferPfadErmittlerBasis
    {
        private readonly IOptiService _OptiService;

        protected readonly IVerzeichnisBasisOperationen _VerzeichnisBasisOperationen;
        /// <summary>
        /// Overwritten on every ErmittleTransferPfad call; subclasses read it in
        /// _ErweitereTransferPfad.
        /// </summary>
        protected ServerParameter _ServerParameter;
        protected string _TransferPfad;

        #region Konstruktoren

        public TransferPfadErmittlerBasis()
            : this(new OptiImplementation(), new VerzeichnisBasisOperationen())
        {
        }

        public TransferPfadErmittlerBasis(IOptiService optiImplementation,
            IVerzeichnisBasisOperationen verzeichnisBasisOperationen)
        {
            _OptiService = optiImplementation;
            _VerzeichnisBasisOperationen = verzeichnisBasisOperationen;
        }

        /// <summary>
        /// The order matters: the parameter has to be stored before the option lookup, and the path
        /// has to be checked before _ErweitereTransferPfad changes it and directories are created.
        /// </summary>
        public virtual string ErmittleTransferPfad(ServerParameter parameter)
        {
            _PruefeServerParameter(parameter);
            _ErmittleTransferPfad();
            _PruefeTransferPfad();
            _ErstelleVerzeichnisse();
            return _TransferPfad;
        }

        #endregion

        #region Methoden

        #region Werte um Werte checken

        private void _PruefeServerParameter(ServerParameter serverParameter)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }
            _ServerParameter = serverParameter;
        }

        private void _ErmittleTransferPfad()
        {
            // An unset option yields string.Empty, which the next check rejects.
            _TransferPfad = _OptiService.HoleStringWertMitDefault(_ServerParameter, 5002, string.Empty);
        }

        private void _PruefeTransferPfad()
        {
            // Throws for both null and empty, so no directory is created from an empty path.
            if (string.IsNullOrEmpty(_TransferPfad))
            {
                throw new InvalidDataException("Der Transferpfad wurde nicht eingetragen.");
            }
        }

        #endregion

        private void _ErstelleVerzeichnisse()
        {
            _ErweitereTransferPfad();

            _VerzeichnisBasisOperationen.PruefeUndErstelleVerzeichnisse(_TransferPfad);
        }

        /// <summary>
        /// Empty hook; an override can extend _TransferPfad, and the directories for the extended
        /// path are the ones created.
        /// </summary>
        protected virtual void _ErweitereTransferPfad()
        {
        }

        #endregion
    }
}
