using System;
using ElvoNex;
using GlobaleDefinitionen;
using ElvoNex.Datenzugriff;
using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Implementation für den <see cref="BeigService"/>.
    /// </summary>
    public class BeigImplementation : ImplementationenBasis<Beig, IBeigMapper>, IBeigService
    {
        #region Constructors.
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BeigImplementation"/>-Klasse.
        /// </summary>
        /// <param name="mapper">Beig-Mapper für die Datenbankvorgänge.</param>
        public BeigImplementation( IBeigMapper mapper) : base(mapper)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BeigImplementation"/>-Klasse.
        /// </summary>
        public BeigImplementation() : base(new BeigMapper())
        {
        }
        #endregion

        #region Interface:IBeigService
        /// <summary>
        /// Erstellt ein neuen <see cref="Beig"/>.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Beig ErstelleNeuesElement(ServerParameter serverParameter)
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
        /// Erstellt ein neuen <see cref="Beig"/>.
        /// </summary>
        private Beig _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The key is fetched before the object is built, so a mapper failure aborts creation
            // and ends in the null return.
            var kennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // The description starts empty. Only client, key, editor and edit time are filled in.
            var beig = new Beig
            {
                beig_mandant = serverParameter.Mandant,
                beig_bez = string.Empty,
                beig_eigenschaft = kennzeichen,
                beig_editor = serverParameter.Editor,
                beig_editdat = DatumsBereitsteller.Jetzt()
            };

            // The element is returned unsaved. It is only marked as new, and nothing here writes
            // it to the database.
            beig.Status = ElementStatus.Neu;
            return beig;
        }

        /// <summary>
        /// Holt das nächste gültige <see cref="Beig"/>.
        /// </summary>
        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
        #endregion Interface:IBeigService
    }
}
