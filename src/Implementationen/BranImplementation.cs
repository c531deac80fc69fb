using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using System;
using ElvoNex;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="BranService"/>.
    /// </summary>
    public class BranImplementation : ImplementationenBasis<Bran, IBranMapper>, IBranService
    {
        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BranImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Bran-Mapper für die Datenbankvorgänge.</param>
        public BranImplementation( IBranMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BranImplementation"/>-Klasse.
        /// </summary>
        public BranImplementation() : base(new BranMapper())
        {
        }
        #endregion

        #region Interface:IBranService
        /// <summary>
        /// Erstellt ein neuen <see cref="Bran"/>.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Bran ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Any failure is logged and yields null, so callers must check the result for null.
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

        /// <summary>
        /// Erstellt ein neuen <see cref="Bran"/>.
        /// </summary>
        private Bran _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The key is fetched before the object is built, so a mapper failure aborts creation
            // and ends in the null return.
            var kennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // The description starts empty. Only client, key, editor and edit time are filled in.
            var bran = new Bran
            {
                bran_mandant = serverParameter.Mandant,
                bran_bez = string.Empty,
                bran_branche = kennzeichen,
                bran_editor = serverParameter.Editor,
                bran_editdat = DatumsBereitsteller.Jetzt()
            };

            // The element is returned unsaved. It is only marked as new, and nothing here writes
            // it to the database.
            bran.Status = ElementStatus.Neu;
            return bran;
        }

        /// <summary>
        /// Holt das nächste gültige <see cref="Bran"/>.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter );
        }
        #endregion Interface:IBranService
    }
}
