/*
 * DataContract payload pairing a Requete string with a CodeAutoInc string.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonRequeteInsert
    {
        [DataMember]
        public string Requete { get; set; }
        [DataMember]
        public string CodeAutoInc { get; set; }
    }
}
