/*
 * Gives Jzkz records a byte-typed next Kennzeichen, one above the highest stored value.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class JzkzMapper : DatenMapperBasis<Jzkz>, IJzkzMapper
    {
        /// <summary>
        /// The new modifier hides the inherited HoleNeuesKennzeichen, so only calls made through a
        /// JzkzMapper-typed reference reach this byte version.
        /// </summary>
        public new byte HoleNeuesKennzeichen(ServerParameter parameter)
        {
            // Example: if the highest value in Kennzeichenspalte is 7, the method returns 8.
            return (byte)(HoleHoechstenWert(parameter, Kennzeichenspalte) + 1);
        }
    }
}
