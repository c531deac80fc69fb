/*
 * Serves roles (Bero) as service operations. Saving a role gives it a generated key when it is new
 * and stamps the editor and the current time. The role's user links (Robe) are rewritten by first
 * deleting every link of the role and then inserting one per user. Besides the base mapper, the
 * key generator and the Robe mapper must be given the same database access through
 * InitialisiereImplementation before use. Each operation returns the current mapper's
 * FehlerObjekt, or an empty one when the mapper holds none.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class BeroImplementation : ImplementationenBasis<Bero, IBeroMapper>, IBeroService
    {
		private readonly ISchluesselGenerator _SchluesselGenerator;
		private IRobeMapper _RobeMapper;

        /// <summary>
        /// The parameterless constructor wires the concrete mapper, key generator and Robe mapper,
        /// while the other constructors accept them as arguments.
        /// </summary>
        public BeroImplementation() : this(new BeroMapper(), new BeroSchluesselGenerator(), new RobeMapper())
		{
		    
		}

        public BeroImplementation(IBeroMapper mapper, ISchluesselGenerator schluesselGenerator, IRobeMapper robeMapper)
            : base(mapper)
		{
			_SchluesselGenerator = schluesselGenerator;
            _RobeMapper = robeMapper;
        }


        public BeroImplementation(IBeroMapper mapper, IDbSessionFactory sessionFactory, ISchluesselGenerator schluesselGenerator, IRobeMapper robeMapper)
            : base(mapper, sessionFactory)
		{
			_SchluesselGenerator = schluesselGenerator;
            _RobeMapper = robeMapper;
        }

		#region Implementation of IBeroService


		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public override FehlerObjekt Speichere(ServerParameter parameter, Bero element)
		{
		    // Only new roles get a key from the generator; existing ones keep their bero_key_bero.
		    if (element.Status == ElementStatus.Hinzugefuegt)
		    {
		        element.bero_key_bero = _SchluesselGenerator.HoleSchluesselFuer(parameter);
		    }

		    element.bero_editor = parameter.Editor;
			element.bero_edidat = DateTime.Now;

			Mapper.Speichere(parameter, element);

			return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
		}

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeicherBenutzerZurRolle(ServerParameter parameter, Bero rolle, IList<Benu> benutzer)
		{
            // Deleting first makes the passed users replace the role's links, so an empty list
            // leaves the role with no users. A deletion error ends the call before any insert.
            _RobeMapper.Loesche(parameter, CreateRobeFuerLoeschung(rolle));
			FehlerObjekt ergebnis = _RobeMapper.AktuelleFehlermeldungen ?? new FehlerObjekt();

			if (ergebnis.Fehlermeldungen.HatElemente())
			{
				return ergebnis;
			}

		    foreach(Benu benu in benutzer)
		    {
                _RobeMapper.Speichere(parameter, CreateRobeFuerSpeicherung(rolle, benu));
                // Each insert's messages are appended to ergebnis, and the first error stops the
                // loop, so users after it are not linked.
                ergebnis.AddRange((_RobeMapper.AktuelleFehlermeldungen ?? new FehlerObjekt()).Fehlermeldungen);
				if (ergebnis.Fehlermeldungen.HatElemente())
				{
					return ergebnis;
				}
		    }

			return ergebnis;
		}

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt LoescheBenutzerZurRolle(ServerParameter parameter, Bero rolle)
		{
            _RobeMapper.Loesche(parameter, CreateRobeFuerLoeschung(rolle));

			return _RobeMapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
        }

       public override void InitialisiereImplementation(IDbZugriff dbZugriff)
       {
           base.InitialisiereImplementation(dbZugriff);

           // The base mapper is initialised first, then the two collaborators, which keep their
           // own database access.
           _SchluesselGenerator.InitialisiereSchluesselGenerator(dbZugriff);
           _RobeMapper.InitialisiereMapper(dbZugriff);
       }

		[OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
		public System.Collections.ObjectModel.ObservableCollection<Bero> HoleAlleRollenFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
		{
		    return Mapper.HoleAlleRollenFuerFilter(serverParameter, filterkriterien);
		}

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public bool SindRollenDefiniert(ServerParameter parameter)
        {
            return Mapper.SindRollenDefiniert(parameter);
        }

		#endregion

        private Robe CreateRobeFuerLoeschung(Bero rolle)
        {
            return new Robe
                       {
                           robe_key_bero = rolle.bero_key_bero,
                           robe_mandant = rolle.bero_mandant
                       };
        }

        private Robe CreateRobeFuerSpeicherung(Bero rolle, Benu benu)
        {
            // Builds on the deletion shape, so the inserted link carries the same role key and
            // Mandant that the deletion used.
            Robe robe = CreateRobeFuerLoeschung(rolle);
            robe.robe_userid = benu.benu_userid;
            robe.Status = ElementStatus.Hinzugefuegt;

            return robe;
        }
    }
}
