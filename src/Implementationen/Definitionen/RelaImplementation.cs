/*
 * Builds unsaved Rela elements with a fresh rela_rela key from the mapper; the other operations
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
    public class RelaImplementation : ImplementationenBasis<Rela, IRelaMapper>, IRelaService
    {
        public RelaImplementation(IRelaMapper mapper) : base(mapper)
        { }

        public RelaImplementation() : base(new RelaMapper())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Rela ErstelleNeuesElement(ServerParameter serverParameter)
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
        Rela _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The key is fetched before the element is built, so a failed lookup never yields a
            // half-filled element.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Rela neuesElement = new Rela()
            {
                rela_mandant = serverParameter.Mandant,
                rela_bez = string.Empty,
                rela_rela = neuesKennzeichen,
                rela_editor = serverParameter.Editor,
                rela_editdat = DatumsBereitsteller.Jetzt(),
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
