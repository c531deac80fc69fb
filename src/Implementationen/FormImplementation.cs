using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die Klasse FormImplementation von der Basisklasse ImplementationenBasis des Namespaces Implementationen
    /// </summary>
    public class FormImplementation : ImplementationenBasis<Form, IFormMapper>, IFormService
    {
        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FormImplementation
        /// </summary>
        public FormImplementation(IFormMapper mapper)
            : base(mapper)
        {
        }

        /// <summary>
        /// Erstellt eine neue Instanz der Klasse FormImplementation
        /// </summary>
        public FormImplementation()
            : base(new FormMapper())
        {
        }

        /// <summary>
        /// Gibt eine neue Instanz der Klasse Form zurück, welche selbstständig noch nicht gespeichert wird.
        /// </summary>
        /// <param name="serverParameter">Der ServerParameter.</param>
        /// <returns>Eine Form wie oben beschrieben.</returns>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Form ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Every exception is logged and turned into null, so callers must check for null
            // instead of catching.
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId);
                return null;
            }
        }

        /// <summary>
        /// Erstellt eine neue Form
        /// </summary>
        /// <param name="serverParameter">Serverparameter</param>
        /// <returns>Neue Form</returns>
        private Form _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The key is fetched first, so a mapper failure means no Form is built and null is
            // returned.
            var kennung = _HoleNeuesKennzeichen(serverParameter);
            var form = new Form();
            {
                form.form_mandant = serverParameter.Mandant;
                // The description starts as an empty string rather than null.
                form.form_bez = string.Empty;
                form.form_form = kennung;
                form.form_editor = serverParameter.Editor;
                form.form_editdat = DatumsBereitsteller.Jetzt();
                // Status Neu marks an unsaved element; nothing is written until the caller saves
                // it.
                form.Status = ElementStatus.Neu;
            }
            return form;

        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
