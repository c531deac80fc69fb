using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Ort mit seiner Postleitzahl, wie er in den Adressen (dbo.adre) steht.
    /// </summary>
    [DataContract]
    public class Ort
    {
        [DataMember]
        public string adre_plz { get; set; }

        [DataMember]
        public string adre_ort { get; set; }
    }
}
