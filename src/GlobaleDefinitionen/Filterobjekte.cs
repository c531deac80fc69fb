using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Filter, die der Client in einem Filtermakro speichert; der Server legt sie nur als XML ab.
    /// </summary>
    [DataContract]
    public class Filterobjekte
    {
        [DataMember]
        public List<Filterkriterium> Filterkriterien { get; set; }
    }
}
