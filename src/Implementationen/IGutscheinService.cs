/*
 * Gutschein service contract. The read and export operations share a GutscheinFilterParameter, and
 * ErzeugeGutscheine works from GutscheineErzeugenParameter. Sperren and Entsperren each take a
 * Gutschein list and return one. Most results come wrapped in an Ergebnis.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using GlobaleDefinitionen;

namespace Implementationen
{
    [ServiceContract]
    public interface IGutscheinService : IImplementation<Gutschein>
    {
        [OperationContract]
        Ergebnis<string> GutscheineExportieren(ServerParameter serverParameter, GutscheinFilterParameter filterParameter);

        [OperationContract]
        Ergebnis<ObservableCollection<Gutschein>> HoleGutscheine(ServerParameter serverParameter, GutscheinFilterParameter filterParameter);

        [OperationContract]
        Ergebnis<ObservableCollection<Gutschein>> ErzeugeGutscheine(ServerParameter serverParameter, GutscheineErzeugenParameter erzeugenParameter, bool webService);

        /// <summary>
        /// This is the only operation in this contract that takes no ServerParameter, and it
        /// returns a bare string rather than an Ergebnis.
        /// </summary>
        [OperationContract]
        string ErzeugeGutscheinnummernSuffix();

        [OperationContract]
        Ergebnis<IList<Gutschein>> GutscheineSperren(ServerParameter serverParameter, IList<Gutschein> listeGutscheine);

        [OperationContract]
        Ergebnis<IList<Gutschein>> GutscheineEntsperren(ServerParameter serverParameter, IList<Gutschein> listeGutscheine);
    }
}
