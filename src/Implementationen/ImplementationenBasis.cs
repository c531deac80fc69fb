using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    /// <summary>
    /// Die gemeinsamen Operationen der Services über ihrem Mapper.
    /// </summary>
    public abstract class ImplementationenBasis<T1, T2> : IImplementation<T1>
        where T1 : IAbbildung
        where T2 : IDatenMapper<T1>
    {
        private readonly IDbSessionFactory _SessionFactory;

        protected ImplementationenBasis(T2 mapper) : this(mapper, new DbSessionFactory())
        {
        }

        protected ImplementationenBasis(T2 mapper, IDbSessionFactory sessionFactory)
        {
            Mapper = mapper;
            _SessionFactory = sessionFactory;
        }

        protected T2 Mapper { get; }

        protected IDbSession DbSession
        {
            get { return _SessionFactory.CreateSession(); }
        }

        public virtual void InitialisiereImplementation(IDbZugriff dbZugriff)
        {
            Mapper.InitialisiereMapper(dbZugriff);
        }

        public virtual ObservableCollection<T1> HoleAlle(ServerParameter parameter)
        {
            return Mapper.HoleAlle(parameter);
        }

        public virtual ObservableCollection<T1> HoleAlleFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            return Mapper.HoleAlleFuerFilter(parameter, filterkriterien);
        }

        public virtual FehlerObjekt Speichere(ServerParameter parameter, T1 element)
        {
            Mapper.Speichere(parameter, element);
            return _Fehlermeldungen();
        }

        public virtual FehlerObjekt SpeichereListe(ServerParameter parameter, IList<T1> liste)
        {
            Mapper.SpeichereListe(parameter, liste);
            return _Fehlermeldungen();
        }

        /// <summary>
        /// Ändert das Element, wenn der Filter schon eine Zeile findet, und legt es sonst neu an.
        /// </summary>
        public virtual FehlerObjekt SpeichereOderAktualisiere(ServerParameter parameter, T1 element, IList<Filterkriterium> filterkriterien)
        {
            element.Status = Mapper.HoleAlleFuerFilter(parameter, filterkriterien).Any() ? ElementStatus.Geaendert : ElementStatus.Neu;
            return Speichere(parameter, element);
        }

        public virtual FehlerObjekt Loesche(ServerParameter parameter, T1 element)
        {
            Mapper.Loesche(parameter, element);
            return _Fehlermeldungen();
        }

        public virtual FehlerObjekt LoescheFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien)
        {
            Mapper.LoescheFuerFilter(parameter, filterkriterien);
            return _Fehlermeldungen();
        }

        protected string GetPropertyName<T>(Expression<Func<T, object>> eigenschaft)
        {
            return Filterkriterium.GetPropertyname(eigenschaft);
        }

        private FehlerObjekt _Fehlermeldungen()
        {
            return Mapper.AktuelleFehlermeldungen ?? new FehlerObjekt();
        }
    }
}
