/*
 * Loads and creates Reva records. Loading works by key through the mapper or by an exact reva_bez
 * match through the base class's filter query. Creation builds new elements that can be saved
 * right away. The bez lookup and creation catch every exception, log it and return null, so null
 * covers errors as well as no match.
 */
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;

namespace Implementationen
{
    public class RevaImplementation : ImplementationenBasis<Reva, IRevaMapper>, IRevaService
    {
        public RevaImplementation(IRevaMapper mapper) : base(mapper)
        { }

        public RevaImplementation() : base(new RevaMapper())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Reva LadeVersandart(ServerParameter serverParameter, string versandart)
        {
            // Unlike the other public methods this one has no try/catch, so mapper exceptions
            // reach the caller.
            return Mapper.LadeVersandart(serverParameter, versandart);
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Reva LadeVersandartAnhandBezeichnung(ServerParameter serverParameter, string revaBez)
        {
            try
            {
                List<Filterkriterium> filter = Filterkriterium.FilterkriterienFuer(Filtertyp.Normal, Operator.Gleich, "reva_bez", revaBez);
                // Example: two rows with the same bez return the first in the collection, and no
                // row gives null through FirstOrDefault.
                ObservableCollection<Reva> versandarten = HoleAlleFuerFilter(serverParameter, filter);
                if (versandarten == null)
                {
                    // A null collection is turned into an exception so that it is logged before
                    // null is returned.
                    throw new Exception("Fehler in RevaImplementation - LadeVersandartAnhandBezeichnung. versandarten ist null");
                }
                return versandarten.FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogSchreiber.SchreibeException(ex, serverParameter.UserId, "IPOS");
            }
            return null;

        }
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Reva ErstelleNeuesElement(ServerParameter serverParameter, string revaBez, MwstTyp mwstTyp, decimal revaRevk, bool neuesElementSpeichern)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter, revaBez, mwstTyp, revaRevk, neuesElementSpeichern);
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
        Reva _ErstelleNeuesElement(ServerParameter serverParameter, string revaBez, MwstTyp mwstTyp, decimal revaRevk, bool neuesElementSpeichern)
        {
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // reva_key_mwkz stores the MwstTyp enum value cast to short, and reva_revk takes
            // revaRevk unchanged.
            Reva neuesElement = new Reva()
            {
                reva_mandant = serverParameter.Mandant,
                reva_bez = revaBez,
                reva_reva = neuesKennzeichen,
                reva_revk = revaRevk,
                reva_editor = serverParameter.Editor,
                reva_editdat = DatumsBereitsteller.Jetzt(),
                reva_key_mwkz = (short)mwstTyp,
                Status = ElementStatus.Neu
            };
            // Without the save flag the element comes back unsaved with status Neu; with it, the
            // element is stored first.
            if (!neuesElementSpeichern)
            {
                return neuesElement;
            }
            return _SpeichereNeuesElement(serverParameter, neuesElement);
        }

        /// <summary>
        /// speichert das neue Element
        /// </summary>
        /// <param name="reva"></param>
        Reva _SpeichereNeuesElement(ServerParameter serverParameter, Reva reva)
        {
            FehlerObjekt fehlerObjekt = Speichere(serverParameter, reva);
            if (fehlerObjekt.HatFehler())
            {
                // ErstelleNeuesElement catches this, so a failed save reaches callers as a log
                // entry and a null result, not as the FehlerObjekt.
                throw new Exception(string.Format("Fehler in RevaImplementation - _SpeichereNeuesElement. Speichere hat einen Fehler zurückgegeben. {0}", fehlerObjekt));
            }
            return reva;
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
