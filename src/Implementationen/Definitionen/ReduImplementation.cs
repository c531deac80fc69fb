/*
 * Builds unsaved Redu elements with a fresh redu_redgru key from the mapper; the other operations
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
    public class ReduImplementation : ImplementationenBasis<Redu, IReduMapper>, IReduService
    {
        public ReduImplementation(IReduMapper mapper) : base(mapper)
        { }

        public ReduImplementation() : base(new ReduMapper())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Redu ErstelleNeuesElement(ServerParameter serverParameter)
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
        Redu _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The key is fetched before the element is built, so a failed lookup never yields a
            // half-filled element.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Redu neuesElement = new Redu()
            {
                redu_mandant = serverParameter.Mandant,
                redu_bez = string.Empty,
                redu_redgru = neuesKennzeichen,
                redu_editor = serverParameter.Editor,
                redu_editdat = DatumsBereitsteller.Jetzt(),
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
