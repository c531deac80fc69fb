using System.Runtime.Serialization;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Gruppierungsebene einer Auswertung; das Speichern eines Filters reicht sie nur durch.
    /// </summary>
    [DataContract]
    public class Gruppierungsebene
    {
    }
}
