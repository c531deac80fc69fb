/*
 * Saves the lists attached to a customer (family members, clubs, contact persons, free texts and
 * attributes), each through its own service under the key from Kundendaten.kund_key_kund.
 * _Speichere copies the parameter, customer, access and key into fields that the step helpers
 * read. It then runs the steps in a fixed order and stops at the first error. The save either
 * opens its own transaction or joins the caller's database access.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using Implementationen.Interfaces;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class KundeneigenschaftenImplementation : IKundeneigenschaftenService
    {
        /// <summary>
        /// Static: each construction replaces the factory that _DbSession uses in all instances.
        /// </summary>
        private static IDbSessionFactory _DbSessionFactory;
        private readonly Func<IDbSession> _DbSession = () => _DbSessionFactory.CreateSession();
        private readonly IKdzkService _KdzkService;
        private readonly IKdapService _KdapService;
        private readonly IKdztService _KdztService;
        private readonly IKdzaService _KdzaService;
        /// <summary>
        /// These fields are set at the start of each _Speichere call and read by the step helpers,
        /// which take no other input apart from the Kdzk list.
        /// </summary>
        private IDbZugriff _DbZugriff;
        private ServerParameter _Parameter;
        private Kunde _Kunde;
        private int _KeyKund;


        #region Konstruktoren
        public KundeneigenschaftenImplementation()
            : this(new DbSessionFactory(), new KdzkImplementation(), new KdapImplementation(),
                   new KdztImplementation(), new KdzaImplementation())
        {
        }

        public KundeneigenschaftenImplementation(IDbSessionFactory factory, IKdzkService kdzkService, 
            IKdapService kdapService, IKdztService kdztService, IKdzaService kdzaService)
        {
            _DbSessionFactory = factory;
            _KdzkService = kdzkService;
            _KdapService = kdapService;
            _KdztService = kdztService;
            _KdzaService = kdzaService;
        }
        #endregion



        #region Interface methods
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt Speichere(ServerParameter parameter, Kunde kunde)
        {
            // All five list saves run in one transaction of a newly created session.
            return _DbSession().FuehreInTransaktionAus(dbZugriff => _Speichere(parameter, kunde, dbZugriff));
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereInBestehenderTransaktion(ServerParameter parameter, Kunde kunde, IDbZugriff dbZugriff)
        {
            return _Speichere(parameter, kunde, dbZugriff);
        }
        #endregion

        private FehlerObjekt _Speichere(ServerParameter parameter, Kunde kunde, IDbZugriff dbZugriff)
        {
            _Parameter = parameter;
            _Kunde = kunde;
            _DbZugriff = dbZugriff;
            // Every list is saved under this key, read once from Kundendaten, so Kundendaten needs
            // its key assigned before this call.
            _KeyKund = _Kunde.Kundendaten.kund_key_kund;

            // Family members and clubs are both Kdzk lists and go through the same service. Each
            // step logs and returns its error, leaving the later lists unsaved.
            FehlerObjekt result = _SpeichereFamilienmitgliederUndVereine(kunde.Familienmitglieder);
            if (result.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, result);

            result = _SpeichereFamilienmitgliederUndVereine(kunde.Vereine);
            if (result.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, result);

            result = _SpeichereAnsprechpartner();
            if (result.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, result);

            result = _SpeichereFreitexte();
            if (result.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, result);

            result = _SpeichereKundenattribute();
            if (result.HatFehler())
                return LogSchreiber.SchreibeLogEintragUndGebeFehlerObjektZurueck(parameter, result);
            
            // Reached only when all five steps succeed.
            return new FehlerObjekt();
        }

        private FehlerObjekt _SpeichereFamilienmitgliederUndVereine(System.Collections.Generic.IList<Kdzk> liste)
        {
            // Each helper re-initialises its service with the current access, so the write goes
            // through this save's database access.
            _KdzkService.InitialisiereImplementation(_DbZugriff);
            return _KdzkService.SpeichereListe(_Parameter, liste, _KeyKund);
        }

        private FehlerObjekt _SpeichereAnsprechpartner()
        {
            _KdapService.InitialisiereImplementation(_DbZugriff);
            return _KdapService.SpeichereListe(_Parameter, _Kunde.Ansprechpartner, _KeyKund);
        }

        private FehlerObjekt _SpeichereFreitexte()
        {
            _KdztService.InitialisiereImplementation(_DbZugriff);
            return _KdztService.SpeichereListe(_Parameter, _Kunde.Freitexte, _KeyKund);
        }

        private FehlerObjekt _SpeichereKundenattribute()
        {
            _KdzaService.InitialisiereImplementation(_DbZugriff);
            return _KdzaService.SpeichereListe(_Parameter, _Kunde.Kundenattribute, _KeyKund);
        }
    }
}
