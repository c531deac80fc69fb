/*
 * Builds unsaved Reer elements with a fresh reer_reer key from the mapper; the other operations
 * come from the base class. The public ErstelleNeuesElement wraps the private builder, so any
 * exception is logged and becomes a null result.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{
    public class ReerImplementation : ImplementationenBasis<Reer, IReerMapper>, IReerService
    {
        public ReerImplementation(IReerMapper mapper) : base(mapper)
        { }

        public ReerImplementation() : base(new ReerMapper())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Reer ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Any failure, including one in the mapper's key lookup, is logged with the user id
            // and returns null, so callers must check for null.
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
                return null;
            }
        }
        /// <summary>
        /// erstellt ein neues Element
        /// </summary>
        /// <returns></returns>
        Reer _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The key is fetched before the element is built, so a failed lookup never yields a
            // half-filled element.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Reer neuesElement = new Reer()
            {
                reer_mandant = serverParameter.Mandant,
                reer_bez = string.Empty,
                reer_reer = neuesKennzeichen,
                reer_editor = serverParameter.Editor,
                reer_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
            // Returned with an empty bez and status Neu but not saved; storing it is up to the
            // caller.
            return neuesElement;
        }

        /// <summary>
        /// liefert ein neues Kennzeichen
        /// </summary>
        /// <returns></returns>
        string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
