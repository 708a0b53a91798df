/*
 * Deserializes an XML file into an instance of the requested type T with XmlSerializer, reading
 * through an XmlTextReader whose XmlResolver is cleared so external resources are not resolved.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BRIDATO.Teledeclaration.Metier.Outils
{
    class LectureXML
    {
        internal static T LireAvis<T>(string nomFichier)
        {
            T avis;

            using (FileStream myFileStream = new FileStream(nomFichier, FileMode.Open))
            using (XmlReader reader = new XmlTextReader(myFileStream) { XmlResolver = null })
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(T));
                avis = (T)mySerializer.Deserialize(reader);
            }
            return avis;
        }
    }
}
