/*
 * Creates services and evaluation mappers by their requested type. Each service comes from a
 * replaceable Func field, so code within the assembly can swap an implementation, and Reset
 * restores the defaults. ErzeugeAuswertungsMapper first stores the ServerParameter in a
 * thread-static field and derives the reduction mode from the options. It then builds a calculator
 * through _FuncAuswertungsdatenBerechner, which reads that stored parameter, and hands both to the
 * mapper chosen by T.
 */
using System;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.EDI;
using static System.String;

namespace Implementationen
{
    public class ObjektFabrik
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy, so concurrent calls of
        /// ErzeugeAuswertungsMapper do not see each other's parameter or calculator; on a thread
        /// that never set them they are null.
        /// </summary>
        [ThreadStatic]
        private static ServerParameter _ServerParameter;
        [ThreadStatic]
        private static IAuswertungsdatenBerechner _AuswertungsdatenBerechner;

        internal static Func<IDateiBasisOperationen> _DateiBasisOperationen = () => new DateiBasisOperationen();
        internal static Func<IImportStreamBereitsteller> _ImportStreamBereitsteller = () => new ImportStreamBereitsteller();
        internal static Func<IOptiMapper> _OptiMapper = () => new OptiMapper();
        internal static Func<IBenuService> _BenuService = () => new BenuImplementation();
        internal static Func<IMwstService> _MwstService = () => new MwstImplementation();
        internal static Func<IFiliService> _FiliService = () => new FiliImplementation();
        internal static Func<IMandService> _MandService = () => new MandImplementation();
        /// <summary>
        /// The lambda reads _ServerParameter when it runs, not when it is defined, so it uses
        /// whatever parameter the current thread stored last; Reset does not touch this field.
        /// </summary>
        internal static Func<IAuswertungsOptionen, IAuswertungsdatenBerechner> _FuncAuswertungsdatenBerechner = auswertungsOptionen => new AuswertungsdatenBerechner(_ServerParameter, auswertungsOptionen);

        public static void Reset()
        {
            _DateiBasisOperationen = () => new DateiBasisOperationen();
            _ImportStreamBereitsteller = () => new ImportStreamBereitsteller();
            _OptiMapper = () => new OptiMapper();
            _BenuService = () => new BenuImplementation();
            _MwstService = () => new MwstImplementation();
            _FiliService = () => new FiliImplementation();
            _MandService = () => new MandImplementation();
            // Only the calculator of the calling thread is cleared; other threads keep theirs, and
            // _ServerParameter stays set.
            _AuswertungsdatenBerechner = null;
        }

        /// <summary>
        /// Matches T exactly against the seven supported interfaces; a concrete class or any other
        /// type throws NotSupportedException naming the type.
        /// </summary>
        public static T Erzeuge<T>()
        {
            if (typeof(T) == typeof(IDateiBasisOperationen))
                return (T)_DateiBasisOperationen();

            if (typeof(T) == typeof(IImportStreamBereitsteller))
                return (T)_ImportStreamBereitsteller();

            if (typeof(T) == typeof(IOptiMapper))
                return (T)_OptiMapper();

            if (typeof(T) == typeof(IBenuService))
                return (T)_BenuService();

            if (typeof(T) == typeof(IMwstService))
                return (T)_MwstService();

            if (typeof(T) == typeof(IFiliService))
                return (T)_FiliService();

            if (typeof(T) == typeof(IMandService))
                return (T)_MandService();

            throw new NotSupportedException(typeof(T).ToString());
        }

        public static IAuswertungsMapper<T> ErzeugeAuswertungsMapper<T>(ServerParameter parameter, IAuswertungsOptionen auswertungsOptionen)
        {
            // Must be stored before the calculator is built, because the factory lambda reads it.
            _ServerParameter = parameter;
            // Null options throw here, before any calculator or mapper is created.
            var reduzierungsberechnung = ErmittleReduzierungsberechnung(auswertungsOptionen);
            _ErmittleAuswertungsdatenBerechner(auswertungsOptionen);

            if (typeof(T) == typeof(BLKurzPosition))
                return (IAuswertungsMapper<T>)new BLKurzMapper(reduzierungsberechnung, _AuswertungsdatenBerechner, auswertungsOptionen);

            if (typeof(T) == typeof(BLSortiment))
                return (IAuswertungsMapper<T>)new BLSortimentMapper(reduzierungsberechnung, _AuswertungsdatenBerechner, auswertungsOptionen);

            if (typeof(T) == typeof(BLBestand))
                return (IAuswertungsMapper<T>)new BLBestandMapper(reduzierungsberechnung, _AuswertungsdatenBerechner, auswertungsOptionen);

            // The BLUebersicht and HomeUmsatz mappers receive no options; the Uab mapper below
            // receives only BerechnungsArtDerKennzahlen.
            if (typeof(T) == typeof(BLUebersicht))
                return (IAuswertungsMapper<T>)new BLUebersichtMapper(reduzierungsberechnung, _AuswertungsdatenBerechner);

            if (typeof(T) == typeof(KerKompaktAbbildung))
                return (IAuswertungsMapper<T>)new KerKompaktMapper(reduzierungsberechnung, _AuswertungsdatenBerechner, auswertungsOptionen);

            if (typeof(T) == typeof(HomeUmsatzAbbildung))
                return (IAuswertungsMapper<T>)new HomeUmsatzMapper(reduzierungsberechnung, _AuswertungsdatenBerechner);

            if (typeof(T) == typeof(GlobaleDefinitionen.Abbildungen.Auswertung.UabAbbildung))
                return (IAuswertungsMapper<T>)new UabMapper(reduzierungsberechnung, _AuswertungsdatenBerechner, auswertungsOptionen.BerechnungsArtDerKennzahlen);

            // When an unsupported T throws, the calculator is already built and stored for this
            // thread.
            throw new NotSupportedException(typeof(T).ToString());
        }

        private static void _ErmittleAuswertungsdatenBerechner(IAuswertungsOptionen auswertungsOptionen)
        {
            _AuswertungsdatenBerechner = _FuncAuswertungsdatenBerechner(auswertungsOptionen);
        }

        public static ReduzierungsBerechnung ErmittleReduzierungsberechnung(IAuswertungsOptionen auswertungsOptionen)
        {
            if (!auswertungsOptionen.WirdReduzierungenVomVkSollBerechnet)
                return ReduzierungsBerechnung.UrsprünglichenVkSollNutzen;

            return ReduzierungsBerechnung.VkSollReduzierenUmReduktionspreis;
        }
    }
}
