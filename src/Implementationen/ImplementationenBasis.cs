using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die gemeinsamen Operationen der Services über ihrem Mapper. Ein Service ohne Mapper erzeugt ihn beim
    /// ersten Aufruf über <see cref="_Erzeuge"/>.
    /// </summary>
    public abstract class ImplementationenBasis<T1, T2> : IImplementation<T1>
        where T1 : IAbbildung
        where T2 : IDatenMapper<T1>
    {
        private readonly IDbSessionFactory _SessionFactory;

        /// <summary>
        /// Erzeugt den Mapper, wenn der Service ohne einen erstellt wurde.
        /// </summary>
        protected Func<ServerParameter, IDbZugriff, T2> _Erzeuge;

        /// <summary>
        /// Der Zugriff aus <see cref="InitialisiereImplementation"/>, auf dem ein erzeugter Mapper arbeitet.
        /// </summary>
        protected IDbZugriff _DbZugriff;

        /// <summary>
        /// Without a session factory, a new DbSessionFactory is used.
        /// </summary>
        protected ImplementationenBasis(T2 mapper) : this(mapper, new DbSessionFactory())
        {
        }

        protected ImplementationenBasis(T2 mapper, IDbSessionFactory sessionFactory)
        {
            Mapper = mapper;
            _SessionFactory = sessionFactory;
        }

        protected T2 Mapper { get; set; }

        protected IDbSession DbSession
        {
            // Every access creates a new session, so callers must keep the one they fetched rather
            // than reading this again.
            get { return _SessionFactory.CreateSession(); }
        }

        public virtual void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            _DbZugriff = dbZugriff;
            // The mapper may still be missing here. The access is stored so that a mapper created
            // later through _Erzeuge works on it.
            Mapper?.InitialisiereMapper(dbZugriff);
        }

        public virtual ObservableCollection<T1> HoleAlle(ServerParameter parameter)
        {
            // Every operation makes sure the mapper exists before using it.
            _ErstelleBenoetigtenMapper(parameter);
            return Mapper.HoleAlle(parameter);
        }

        public virtual ObservableCollection<T1> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            _ErstelleBenoetigtenMapper(parameter);
            return Mapper.HoleAlleFuerFilter(parameter, filterkriterien);
        }

        public virtual ObservableCollection<T1> HoleSuchergebnis(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer)
        {
            _ErstelleBenoetigtenMapper(parameter);
            return Mapper.HoleSuchergebnis(parameter, suchText, maximaleAnzahlTreffer);
        }

        public virtual FehlerObjekt Speichere(ServerParameter parameter, T1 element)
        {
            _ErstelleBenoetigtenMapper(parameter);
            // The key is entered before saving so that the mapper writes it with the new row.
            if (element.Status == ElementStatus.Neu)
            {
                _TrageSchluesselEinIn(parameter, element);
            }
            Mapper.Speichere(parameter, element);
            return _Fehlermeldungen();
        }

        public virtual FehlerObjekt SpeichereListe(ServerParameter parameter, IList<T1> liste)
        {
            _ErstelleBenoetigtenMapper(parameter);
            // Only new elements get keys, but the whole list, changed ones included, goes to the
            // mapper.
            foreach (var element in liste.Where(x => x.Status == ElementStatus.Neu))
            {
                _TrageSchluesselEinIn(parameter, element);
            }
            Mapper.SpeichereListe(parameter, liste);
            return _Fehlermeldungen();
        }

        /// <summary>
        /// Ändert das Element, wenn der Filter schon eine Zeile findet, und legt es sonst neu an.
        /// </summary>
        public virtual FehlerObjekt SpeichereOderAktualisiere(ServerParameter parameter, T1 element, IList<Filterkriterium> filterkriterien)
        {
            _ErstelleBenoetigtenMapper(parameter);
            // The incoming status is overwritten. Any filter hit makes this an update; no hit
            // makes it new, and it then gets its key in Speichere.
            element.Status = Mapper.HoleAlleFuerFilter(parameter, filterkriterien).Any() ? ElementStatus.Geaendert : ElementStatus.Neu;
            return Speichere(parameter, element);
        }

        public virtual FehlerObjekt Loesche(ServerParameter parameter, T1 element)
        {
            _ErstelleBenoetigtenMapper(parameter);
            Mapper.Loesche(parameter, element);
            return _Fehlermeldungen();
        }

        public virtual FehlerObjekt LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            _ErstelleBenoetigtenMapper(parameter);
            Mapper.LoescheFuerFilter(parameter, filterkriterien);
            return _Fehlermeldungen();
        }

        /// <summary>
        /// Erzeugt den Mapper über <see cref="_Erzeuge"/>, wenn es noch keinen gibt, auf dem <see cref="_DbZugriff"/>.
        /// </summary>
        protected virtual void _ErstelleBenoetigtenMapper(ServerParameter parameter)
        {
            // An existing mapper is never replaced. Without a prior InitialisiereImplementation
            // call, _DbZugriff is still null when handed over.
            if (Mapper == null && _Erzeuge != null)
            {
                Mapper = _Erzeuge(parameter, _DbZugriff);
            }
        }

        /// <summary>
        /// Trägt in ein neues Element vor dem Speichern seinen Schlüssel ein; die Basis tut nichts.
        /// </summary>
        protected virtual void _TrageSchluesselEinIn(ServerParameter parameter, T1 element)
        {
        }

        /// <summary>
        /// Ein <see cref="ErgebnisFehler"/> wird zum Fehlschlag mit seinen Meldungen, jede andere Exception wird
        /// geloggt und zum unerwarteten Fehler.
        /// </summary>
        protected Ergebnis<T> _BehandleTypedException<T>(ServerParameter parameter, Exception exception)
        {
            if (exception is ErgebnisFehler ergebnisFehler)
            {
                // Expected failures keep their messages and return the default of T as value.
                return Ergebnis<T>.Fehlschlag(ergebnisFehler.FehlerObjekt, default(T));
            }
            // parameter may be null here; the user ID and language are then passed on as null.
            LogSchreiber.SchreibeException(exception, parameter?.UserId, "IPOS");
            return Ergebnis<T>.UnerwarteterFehler(_Uebersetze(parameter?.Sprache, "VorgangFehlgeschlagen"));
        }

        protected string _Uebersetze(string sprache, string schluessel)
        {
            return WinWaResourcenManager.ErstelleResourcenManager(sprache)[schluessel];
        }

        protected string GetPropertyName<T>(Expression<Func<T, object>> eigenschaft)
        {
            return Filterkriterium.GetPropertyName(eigenschaft);
        }

        private FehlerObjekt _Fehlermeldungen()
        {
            // With no messages from the mapper, an empty FehlerObjekt is returned, so callers
            // never get null.
            return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
        }
    }
}
