using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Lizenz der Datenbank (Tabelle dbo.lize): die lizenzierten <see cref="LizenzModule"/>.
    /// </summary>
    [DataContract]
    public class Lize : IAbbildung
    {
        [DataMember]
        public int lize_module { get; set; }

        [DataMember]
        public ElementStatus Status { get; set; }
    }
}
