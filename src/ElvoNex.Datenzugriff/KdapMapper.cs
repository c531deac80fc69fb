using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KdapMapper : DatenMapperBasis<Kdap>, IKdapMapper
    {
        /// <summary>
        /// Die höchste Nummer der Ansprechpartner des Kunden, auch gelöschter; 0, wenn er keinen hat.
        /// </summary>
        public int ErmittleMaxKeyKdapFuer(ServerParameter parameter, int keyKund)
        {
            return (int)HoleHoechstenWert(parameter, "kdap_key_kdap", Filterkriterium.FilterkriterienFuer<Kdap>(Filtertyp.Und, Operator.Gleich, x => x.kdap_key_kund, keyKund));
        }
    }
}
