using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Gruppierungsebene einer Auswertung; zwei sind gleich, wenn sie denselben <see cref="EbenenTyp"/> haben.
    /// </summary>
    [DataContract]
    public class Gruppierungsebene
    {
        [DataMember]
        public GruppierungsebeneTyp EbenenTyp { get; set; }

        public override bool Equals(object obj)
        {
            return obj is Gruppierungsebene andere && andere.EbenenTyp == EbenenTyp;
        }

        public override int GetHashCode()
        {
            return EbenenTyp.GetHashCode();
        }
    }
}
