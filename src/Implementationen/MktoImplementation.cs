/*
 * Service for Mkto records on the generic base. New records come prefilled from
 * ErstelleNeuesElement without a key; SpeichereListe assigns keys from the key generator to
 * records still marked new before the base save. The mail account queries pass straight to the
 * mapper. After a delete succeeds, related Blgm rows are removed by a filter on the deleted
 * record's key, and their result is merged into the returned error object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using ElvoNex;
using ElvoNex.Backend.Basis;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using GlobaleDefinitionen.Fabriken;

namespace Implementationen
{
    [ServiceBehavior(IncludeExceptionDetailInFaults = true)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class MktoImplementation : ImplementationenBasis<Mkto, IMktoMapper>, IMktoService
    {
        /// <summary>
        /// Used only to give records with status Neu their key.
        /// </summary>
        private readonly ISchluesselGeneratorBasis _SchluesselGenerator;
        /// <summary>
        /// Used only after a successful delete, to remove Blgm rows that point to the deleted
        /// record.
        /// </summary>
        private readonly IBlgmService _BlgmImplementation;


        public MktoImplementation()
          : this(new MktoMapper(), ElvoNex.Backend.Basis.DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>(),
              StammdatenFabrik.Invoke().Erzeuge<IBlgmService>())
        {
        }

        public MktoImplementation(IMktoMapper mapper, ISchluesselGeneratorBasis schluesselGenerator, IBlgmService blgmImplementation)
            : base(mapper)
        {
            _SchluesselGenerator = schluesselGenerator;
            _BlgmImplementation = blgmImplementation;
        }

        /// <summary>
        /// Even with a session factory, the key generator and the Blgm service still come from
        /// their factories, since this constructor accepts neither.
        /// </summary>
        public MktoImplementation(IMktoMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
            _SchluesselGenerator = ElvoNex.Backend.Basis.DatenMapperFabrikBackendBasis.Erzeuge<ISchluesselGeneratorBasis>();
            _BlgmImplementation = StammdatenFabrik.Invoke().Erzeuge<IBlgmService>();
        }

        /// <summary>
        /// Leere Marktplatzinstanz mit Startwerten für ein neue Anlage
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Mkto ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // Any error is logged and turned into null for the caller.
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, serverParameter.UserId, "IPOS");
                return null;
            }
        }

        /// <summary>
        /// Holt die EMail-Kontodaten des angegebenen Markplatzes
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Mkto HoleEmailKontodatenFuer(ServerParameter serverParameter, int keyMkto)
        {
            return Mapper.HoleEmailKontodatenFuer(serverParameter, keyMkto);
        }

        /// <summary>
        /// Holt die EMail-Kontodaten des angegebenen Markplatzes mit entschlüsseltem Kennwort
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Mkto HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter serverParameter, int keyMkto)
        {
            return Mapper.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(serverParameter, keyMkto);
        }

        /// <summary>
        /// Gibt eine Liste mit allen Marktplätzen <see cref="Mkto"/> der Tabelle MKTO zurück, deren
        /// Mailserververbindungsart (z. B SMTP, POP3 ...) gesetzt sind
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(serverParameter);
        }

        /// <summary>
        /// Gibt eine Liste mit allen Marktplätzen <see cref="Mkto"/> der Tabelle MKTO zurück, deren
        /// Mailserververbindungsart (z. B SMTP, POP3 ...) gesetzt sind
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(ServerParameter serverParameter)
        {
            return Mapper.HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(serverParameter);
        }

        /// <summary>
        /// Gibt eine Liste mit allen Marktplätzen <see cref="Mkto"/> der Tabelle MKTO zurück, deren
        /// Mailserververbindungsart (z. B SMTP, POP3 ...) gesetzt sind
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat)
        {
            return Mapper.HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(serverParameter, mailAbrufFormat);
        }

        /// <summary>
        /// Gibt eine Liste mit allen Marktplätzen <see cref="Mkto"/> der Tabelle MKTO zurück, deren
        /// Mailserververbindungsart (z. B SMTP, POP3 ...) gesetzt sind
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat)
        {
            return Mapper.HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(serverParameter, mailAbrufFormat);
        }

        /// <summary>
        /// Keys are set on every new element first, so the list reaches the base save with them
        /// filled; existing elements keep their key.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt SpeichereListe(ServerParameter serverParameter, IList<Mkto> liste)
        {
            liste.Each(x => _TrageSchluesselEinIn(serverParameter, x));
            return base.SpeichereListe(serverParameter, liste);
        }

        /// <summary>
        /// Takes mandant and editor from the server parameters, sets an empty description, ssl_tls
        /// 0, the current time and status Neu; the key is left for SpeichereListe.
        /// </summary>
        private Mkto _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            var neuesKennzeichen = _HoleNeuesKennzeichen(serverParameter);
            var mkto = new Mkto();
            mkto.mkto_mandant = serverParameter.Mandant;
            mkto.mkto_bez = string.Empty;
            mkto.mkto_mkto = neuesKennzeichen;
            mkto.mkto_ssl_tls = 0;
            mkto.mkto_editor = serverParameter.Editor;
            mkto.mkto_editdat = DatumsBereitsteller.Jetzt();
            mkto.Status = ElementStatus.Neu;
            return mkto;
        }

        /// <summary>
        /// An empty or null format gives null without a query; otherwise it filters on mkto_format
        /// equal to the format and on the SMTP connection type, and returns the first hit or null.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Mkto HoleEmailKontodatenFuerMailVersand(ServerParameter serverParameter, string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return null;
            }
            var fks = Filterkriterium.FilterkriterienFuer(Filtertyp.Wort, Operator.Gleich, "mkto_format", format);
            fks.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Wort, Operator.Gleich, "mkto_mailserververbindungsart", MailserverVerbindungsart.SMTP));
            return Mapper.HoleAlleFuerFilter(serverParameter, fks).FirstOrDefault();
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }

        /// <summary>
        /// Skipping anything not new means saving an existing record again never changes its key.
        /// </summary>
        protected override void _TrageSchluesselEinIn(ServerParameter serverParameter, Mkto element)
        {
            if (element.Status != ElementStatus.Neu)
            {
                return;
            }
            element.mkto_key_mkto = _SchluesselGenerator.HoleSchluesselFuer(serverParameter, "mkto");
        }

        /// <summary>
        /// The Blgm cleanup only runs when the base delete gave a result without errors; its errors
        /// are added to that result. An exception is logged and returned as an unhandled-exception
        /// error object.
        /// </summary>
        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public override FehlerObjekt Loesche(ServerParameter parameter, Mkto element)
        {
            try
            {
                var result = base.Loesche(parameter, element);
                if (result != null && !result.HatFehler())
                {
                    result.AddRange(_LoescheBelegtexteFuerGeloeschteMailkonto(parameter, element));
                }
                return result;
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, parameter.UserId, "IPOS");
                return new FehlerObjekt(exception.Message, null, FehlerNummer.UnbehandelteException);
            }
        }

        /// <summary>
        /// Deletes the Blgm rows whose blgm_key_mkto equals the key of the deleted element.
        /// </summary>
        private FehlerObjekt _LoescheBelegtexteFuerGeloeschteMailkonto(ServerParameter parameter, Mkto element)
        {
            var filterkriterien = _Filterkriterium(element.mkto_key_mkto);
            return _BlgmImplementation.LoescheFuerFilter(parameter, filterkriterien);
        }

        /// <summary>
        /// Builds a list holding a single equality criterion on blgm_key_mkto.
        /// </summary>
        private List<Filterkriterium> _Filterkriterium(int mktoKey)
        {
            return new List<Filterkriterium>
            {
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Wort,
                    Operator = Operator.Gleich,
                    Tabellenfeld = "blgm_key_mkto",
                    Wert = mktoKey
                }
            };
        }
    }
}
