/*
 * Agru service whose methods mostly forward to the mapper. It adds a key filter for single-record
 * lookup and reads errors from the mapper after updates. AktualisiereEditdat is also called by the
 * barcode save in AeanImplementation once barcodes are stored. ErmittleEtiketten is the one method
 * that builds its result locally without calling the mapper.
 */
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Fabriken;
using GlobaleDefinitionen.ReportObjects;

namespace Implementationen
{
    public class AgruImplementation : ImplementationenBasis<Agru, IAgruMapper>, IAgruService
    {
        public AgruImplementation(IAgruMapper mapper)
            : base(mapper)
        {
        }

        /// <summary>
        /// Takes its mapper from DatenMapperFabrik, like the barcode service's default constructor.
        /// </summary>
        public AgruImplementation() : base(DatenMapperFabrik.Erzeuge<IAgruMapper>())
        {
        }

        #region Implementation of IAgruService

        public bool IstDieArtikelnummerEindeutig(ServerParameter serverParameter, string artikelnummer)
        {
            return Mapper.IstDieArtikelnummerEindeutig(serverParameter, artikelnummer);
        }

        /// <summary>
        /// Looks up a record by equality on agru_key_agru through the generic filter query.
        /// FirstOrDefault returns null when no record has that key.
        /// </summary>
        public Agru HoleArtikelFuer(ServerParameter serverParameter, int keyAgru)
        {
            return Mapper.HoleAlleFuerFilter(serverParameter, _ErstelleAgruFilterKriterien(keyAgru)).FirstOrDefault();
        }

        public Agru ErmittleNaechstenArtikelFuer(ServerParameter parameter, int keyAgru)
        {
            return Mapper.ErmittleNaechstenArtikelFuer(parameter, keyAgru);
        }

        public string ErmittleNaechsteFreieArtikelnummer(ServerParameter serverParameter, string artikelnummer, int startindex, int laenge)
        {
            return Mapper.ErmittleNaechsteFreieArtikelnummer(serverParameter, artikelnummer, startindex, laenge);
        }

        private IList<Filterkriterium> _ErstelleAgruFilterKriterien(int keyAgru)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.PASST,
                    Tabellenfeld = "agru_key_agru",
                    Operator = Operator.Gleich,
                    Wert = keyAgru
                }
            };
        }

        /// <summary>
        /// Errors are read from the mapper's AktuelleFehlermeldungen after the call rather than
        /// from a return value. AktualisiereEditdat works the same way, and the barcode save merges
        /// its errors into its own result.
        /// </summary>
        public FehlerObjekt SetzeLoeschkennzeichenFuer(ServerParameter parameter, int keyAgru)
        {
            Mapper.SetzeLoeschkennzeichenFuer(parameter, keyAgru);
            return Mapper.AktuelleFehlermeldungen;
        }

        public FehlerObjekt AktualisiereEditdat(ServerParameter parameter, int keyAgru)
        {
            Mapper.AktualisiereEditdat(parameter, keyAgru);
            return Mapper.AktuelleFehlermeldungen;
        }

        /// <summary>
        /// Builds a fixed list of labels without querying any data. serverParameter is only copied
        /// into each label, and the list contains null entries at fixed positions, so consumers
        /// must accept nulls.
        /// </summary>
        public IList<Etikett> ErmittleEtiketten(ServerParameter serverParameter)
        {
            return new List<Etikett>
            {
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "1358860001", Barcode = "0012605507",VkAktBrutto = 19.95m},
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "1172010001", Barcode = "0010308610", VkAktBrutto = 24.95m},
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2140340002", Barcode = "0012242910", VkAktBrutto = 19.99m},
                null,
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2783780001", Barcode = "0012650507", VkAktBrutto = 59.99m},
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2783780001", Barcode = "0012646902", VkAktBrutto = 59.99m},
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2783780001", Barcode = "0012647008", VkAktBrutto = 59.99m},
                null,
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2781220001", Barcode = "0012647202", VkAktBrutto = 34.99m},
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2781220001", Barcode = "0012647309", VkAktBrutto = 34.99m},
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2781220001", Barcode = "0012647406", VkAktBrutto = 34.99m},
                null,
                new Etikett{ServerParameter = serverParameter, Artikelnummer = "2781220002", Barcode = "0012689703", VkAktBrutto = 34.99m},
            };
        }

        /// <summary>
        /// Unlike the two update methods above, this one returns the mapper's FehlerObjekt
        /// directly.
        /// </summary>
        public FehlerObjekt AktiviereFuer(ServerParameter serverParameter, int keyAgru)
        {
            return Mapper.AktiviereFuer(serverParameter, keyAgru);
        }

        public List<string> ErmittleVerwendeteWarengruppen(ServerParameter serverParameter, int anzahlStellen)
        {
            return Mapper.ErmittleVerwendeteWarengruppen(serverParameter, anzahlStellen);
        }

        public List<string> ErmittleVerwendeteArtikelnummern(ServerParameter serverParameter)
        {
            return Mapper.ErmittleVerwendeteArtikelnummern(serverParameter);
        }

        #endregion
    }
}
