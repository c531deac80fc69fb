/*
 * Service that lists places as postal code plus place name. It gets the entries from an address
 * service and copies only those two fields into new Ort objects. The parameterless constructor
 * uses AdrekImplementation; the other constructor accepts any IAdreService.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Interfaces.Stammdaten;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Collections.ObjectModel;

namespace Implementationen
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    public class OrtImplementation : IOrtService
    {
        #region Membervariable

        private readonly IAdreService _AdreService;

        #endregion

        #region Konstruktoren

        public OrtImplementation() : this(new AdrekImplementation())
        {            
        }

        public OrtImplementation(IAdreService adreService)
        {
            _AdreService = adreService;
        }

        #endregion

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Ort> HoleAlleOrte(ServerParameter serverParameter)
        {
            // Each source entry becomes a new Ort in the same order, and duplicates are kept. Only
            // adre_plz and adre_ort are carried over.
            var orte = _AdreService.HoleAlleOrte(serverParameter);
            var ergebnis = new ObservableCollection<Ort>();
            foreach (var ort in orte)
                ergebnis.Add(new Ort
                {
                    adre_plz = ort.adre_plz,
                    adre_ort = ort.adre_ort
                });
            return ergebnis;
        }
    }
}
