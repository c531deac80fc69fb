/*
 * Creates new Krka records. The mapper supplies the card type, and client, editor and current time
 * are filled in. The description starts empty, the commission rate starts at 0.00 and the status
 * is new. Exceptions are logged and give null, while other operations come from
 * ImplementationenBasis.
 */
using System;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System.ServiceModel;

namespace Implementationen
{
    public class KrkaImplementation : ImplementationenBasis<Krka, IKrkaMapper>, IKrkaService
    {

        public KrkaImplementation(IKrkaMapper mapper) : base(mapper)
        {
        }

        public KrkaImplementation() : base(new KrkaMapper())
        {
        }

        #region IKrkaService
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Krka ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception e)
            {
                LogSchreiber.SchreibeException(e, serverParameter.UserId, "IPOS");
                // Null stands for any failure, including the mapper failing to supply a card type.
                return null;
            }
        }

        private Krka _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The card type is fetched before the object is built; if the mapper throws, no
            // element is created.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // krka_provsatz starts at an explicit 0.00, so a new card type has no commission until
            // one is set.
            Krka neuesElement = new Krka
            {
                krka_mandant = serverParameter.Mandant,
                krka_bez = string.Empty,
                krka_kartentyp = neuesKennzeichen,
                krka_editor = serverParameter.Editor,
                krka_provsatz = 0.00M,
                krka_editdat = DatumsBereitsteller.Jetzt(),
                Status=ElementStatus.Neu
            };
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
        #endregion
    }
}
