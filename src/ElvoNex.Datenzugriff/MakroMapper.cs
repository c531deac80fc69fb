using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Filter, die der Client unter <see cref="Konstanten.NetFilter"/> speichert.
    /// </summary>
    public class MakroMapper : FilterMakroMapperBasis<Makro>, IMakroMapper
    {
        protected override string Formular
        {
            get { return Konstanten.NetFilter; }
        }

        public Makro HoleEinenFilter(ServerParameter parameter, string bezeichnung)
        {
            return Hole(parameter, bezeichnung);
        }
    }
}
