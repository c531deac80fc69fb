/*
 * Finds the standard Risi row by an exact risi_risiko match on a fixed value, and builds unsaved
 * Risi elements with a key from the mapper. Creation uses a wrapper that catches, logs and returns
 * null. The standard lookup catches nothing.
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
    public class RisiImplementation : ImplementationenBasis<Risi, IRisiMapper>, IRisiService
    {
        /// <summary>
        /// The risi_risiko value that HoleStandardRisiko filters for.
        /// </summary>
        const string _ArtikelRisiko = "3";
        public RisiImplementation(IRisiMapper mapper) : base(mapper)
        { }

        public RisiImplementation() : base(DatenMapperFabrik.Erzeuge<IRisiMapper>())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Risi HoleStandardRisiko(ServerParameter parameter)
        {
            Risi standardRisiko = null;
            ObservableCollection<Risi> liste = Mapper.HoleAlleFuerFilter(parameter, _RisiFilter());
            // A null or empty result leaves null; with several matches the first in the collection
            // is returned.
            if (liste != null && liste.Any())
            {
                standardRisiko = liste.FirstOrDefault();
            }
            return standardRisiko;
        }

        IList<Filterkriterium> _RisiFilter()
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    // A single equality filter on risi_risiko, so only rows with exactly this
                    // value match.
                    Filtertyp= Filtertyp.Normal,
                    Operator= Operator.Gleich,
                    Tabellenfeld= "risi_risiko",
                    Wert = _ArtikelRisiko
                }
            };
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Risi ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                // Any exception, including one in the key lookup, is logged with the user id and
                // returns null.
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
        Risi _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The new risi_risiko key comes from the mapper; the element is returned with an empty
            // bez and status Neu, not saved.
            string neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            Risi neuesElement = new Risi()
            {
                risi_mandant = serverParameter.Mandant,
                risi_bez = string.Empty,
                risi_risiko = neuesKennzeichen,
                risi_editor = serverParameter.Editor,
                risi_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Neu
            };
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
