/*
 * Produces new trmk keys as invariant-culture strings from a SchluesselGenerator created for
 * "trmk". InitialisiereMapper must run before ErzeugeEinenNeuenTrmkKey so the generator has its
 * database access.
 */
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class TrmkMapper : DatenMapperBasis<Trmk>, ITrmkMapper
    {
        private readonly SchluesselGenerator _SchluesselGenerator = new SchluesselGenerator("trmk");

        public override void InitialisiereMapper(IDbZugriff dbZugriff)
        {
            base.InitialisiereMapper(dbZugriff);
            // Gives the generator the same dbZugriff the base mapper received.
            _SchluesselGenerator.Initialisiere(dbZugriff);
        }

        public string ErzeugeEinenNeuenTrmkKey(ServerParameter serverParameter)
        {
            return _SchluesselGenerator.HoleSchluesselFuer(serverParameter).ToString(CultureInfo.InvariantCulture);
        }
    }
}
