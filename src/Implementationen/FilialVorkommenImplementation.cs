/*
 * Collects localized messages in a FehlerObjekt for the occurrence rows that the mapper returns
 * for keyFili. ErmittleFilialVorkommen runs a fixed sequence: validate and store the parameters,
 * create a new error object and a resource manager for the caller's language, load the rows, then
 * derive the messages. A row of a table other than bpag or bebw produces a message when its value
 * is nonzero. The bebw rows and the bpag rows are instead compared as groups of three values. The
 * per-call state lives in instance fields that each step reads, so the steps depend on this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class FilialVorkommenImplementation : ImplementationenBasis<FilialVorkommen, IFilialVorkommenMapper>, IFilialVorkommenService
    {
        /// <summary>
        /// All of these fields are overwritten by each ErmittleFilialVorkommen call and hold only
        /// the latest call's state.
        /// </summary>
        private FehlerObjekt _Fehler;
        private IList<FilialVorkommen> _Vorkommen;
        private WinWaResourcenManager _ResourcenManager;
        private ServerParameter _ServerParameter;
        private int _KeyFili;

        public FilialVorkommenImplementation()
            : this(DatenMapperFabrik.Erzeuge<IFilialVorkommenMapper>())
        {
        }

        public FilialVorkommenImplementation(IFilialVorkommenMapper mapper)
            : base(mapper)
        {
        }

        public FilialVorkommenImplementation(IFilialVorkommenMapper mapper, IDbSessionFactory sessionFactory)
            : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt ErmittleFilialVorkommen(ServerParameter serverParameter, int keyFili)
        {
            // Must run first: it stores _ServerParameter, which both the resource manager and the
            // mapper call read.
            _Initialisiere(serverParameter, keyFili);

            _ErmittleVorkommen();
            _ErmittleMeldungen();

            return _Fehler;
        }



        private void _Initialisiere(ServerParameter serverParameter, int keyFili)
        {
            _PruefeParameter(serverParameter, keyFili);
            
            _Fehler = new FehlerObjekt();
            _ResourcenManager = WinWaResourcenManager.ErstelleResourcenManager(_ServerParameter.Sprache);
        }

        private void _PruefeParameter(ServerParameter serverParameter, int keyFili)
        {
            if (serverParameter == null)
            {
                throw new ArgumentNullException("serverParameter");
            }

            _ServerParameter = serverParameter;
            _KeyFili = keyFili;
        }

        private void _ErmittleVorkommen()
        {
            _Vorkommen = Mapper.Ermittle(_ServerParameter, _KeyFili);
        }

        private void _ErmittleMeldungen()
        {
            _TrageMeldungenEin();
        }

        private void _TrageMeldungenEin()
        {
            _ErmittleStandardMeldungen();
            _ErmittleMeldungFuerBestandsdifferenzen();
            _ErmittleMeldungFuerDispoDifferenzen();
        }

        private void _ErmittleStandardMeldungen()
        {
            foreach (var vorkommen in _Vorkommen)
            {
                // bpag and bebw rows are skipped here and evaluated as groups later, so they never
                // produce a message of their own.
                if (_WirdDieTabelleBesondersBehandelt(vorkommen.Tabelle))
                {
                    continue;
                }

                if (vorkommen.Wert == 0)
                {
                    continue;
                }

                // The row's Typ serves as the resource key of the message; negative values are
                // nonzero and also produce a message.
                _TrageFehlermeldungEin(vorkommen.Typ, vorkommen.Wert);
            }
        }

        private bool _WirdDieTabelleBesondersBehandelt(string tabelle)
        {
            return tabelle == "bpag" || tabelle == "bebw";
        }

        private void _ErmittleMeldungFuerBestandsdifferenzen()
        {
            var differenz = _ErmittleWertFuerBestandsdifferenzen();
            if (differenz == 0)
            {
                return;
            }

            _TrageFehlermeldungEin("FiliBebw", differenz);
        }

        private decimal _ErmittleWertFuerBestandsdifferenzen()
        {
            var abes = _ErmittleWertFuer("bebw", "Abes");
            var bebw = _ErmittleWertFuer("bebw", "Bebw");
            var bkor = _ErmittleWertFuer("bebw", "Bkor");
            return _ErmittleBestandsdifferenzen(bebw, abes, bkor);
        }

        /// <summary>
        /// The result is the largest pairwise absolute difference, and it is zero only when all
        /// three values are equal. Example: bebw 10, abes 7 and bkor 10 give 3, 3 and 0, so 3 is
        /// reported.
        /// </summary>
        private decimal _ErmittleBestandsdifferenzen(decimal bebw, decimal abes, decimal bkor)
        {
            var differenzBebwAbes = Math.Abs(bebw - abes);
            var differenzBkorAbes = Math.Abs(bkor - abes);
            var differenzBkorBebw = Math.Abs(bkor - bebw);

            return _Max(differenzBebwAbes, differenzBkorAbes, differenzBkorBebw);
        }

        private void _ErmittleMeldungFuerDispoDifferenzen()
        {
            var differenz = _ErmittleDifferenzFuerDispos();
            if (differenz == 0)
            {
                return;
            }

            _TrageFehlermeldungEin("FiliBpag", differenz);
        }

        private decimal _ErmittleDifferenzFuerDispos()
        {
            var abes = _ErmittleWertFuer("bpag", "Abes");
            var bpag = _ErmittleWertFuer("bpag", "Bpag");
            var bkor = _ErmittleWertFuer("bpag", "Bkor");
            return _ErmittleDispoDifferenzen(bpag, abes, bkor);
        }

        private decimal _ErmittleDispoDifferenzen(decimal bpag, decimal abes, decimal bkor)
        {
            var differenzBpagAbes = Math.Abs(bpag - abes);
            var differenzBkorAbes = Math.Abs(bkor - abes);
            var differenzBkorBpag = Math.Abs(bkor - bpag);

            return _Max(differenzBpagAbes, differenzBkorAbes, differenzBkorBpag);
        }

        private decimal _Max(decimal ersteDifferenz, decimal zweiteDifferenz, decimal dritteDifferenz)
        {
            return Math.Max(Math.Max(ersteDifferenz, zweiteDifferenz), dritteDifferenz) ;
        }

        private decimal _ErmittleWertFuer(string tabelle, string typ)
        {
            // A missing row counts as 0, so a single present value of 5 with the other two missing
            // gives a difference of 5; with duplicate rows only the first is used.
            var vorkommenFuerBestand = _Vorkommen.FirstOrDefault(x => x.Tabelle == tabelle && x.Typ == typ);
            if (vorkommenFuerBestand != null)
            {
                return vorkommenFuerBestand.Wert;
            }

            return 0;
        }

        private void _TrageFehlermeldungEin(string key, decimal ergebnis)
        {
            // The resource text is used as a format string with the value as {0}, and the same
            // formatted text is passed as both arguments.
            _Fehler.Add(string.Format(_ResourcenManager[key], ergebnis), string.Format(_ResourcenManager[key], ergebnis));
        }
    }

}
