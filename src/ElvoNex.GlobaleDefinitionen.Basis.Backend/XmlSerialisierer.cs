/*
 * Converts data contracts to XML text and back with DataContractSerializer, building a new
 * serializer for the needed type on each call. Output omits the XML declaration.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace ElvoNex.GlobaleDefinitionen.Basis.Backend
{
    /// <summary>
    /// Schreibt Datenverträge als XML und liest sie daraus zurück, über den <see cref="DataContractSerializer"/>.
    /// </summary>
    public class XmlSerialisierer : IXmlSerialisierer
    {
        public string Serialisiere(object objekt)
        {
            var text = new StringBuilder();
            // The writer must be disposed before ToString, because disposing flushes the buffered
            // XML into the StringBuilder.
            using (var schreiber = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                // Uses the runtime type, so a derived object is written with its own contract. A
                // null objekt throws at GetType.
                new DataContractSerializer(objekt.GetType()).WriteObject(schreiber, objekt);
            }
            return text.ToString();
        }

        public T DeSerialisiere<T>(string xml)
        {
            using (var leser = XmlReader.Create(new StringReader(xml)))
            {
                // Reads with the contract of T, so the text must have been written for that same
                // type.
                return (T)new DataContractSerializer(typeof(T)).ReadObject(leser);
            }
        }
    }
}
