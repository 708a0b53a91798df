/*
 * DataContract payload with the Db string, a second string Dbf, and the flags Erc, Dbr and
 * Fiddler. Each is a DataMember under its own name.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonOuvrirConnexion
    {
        [DataMember]
        public string Db { get; set; }
        [DataMember]
        public string Dbf { get; set; }
        [DataMember]
        public bool Erc { get; set; }
        [DataMember]
        public bool Dbr { get; set; }
        [DataMember]
        public bool Fiddler { get; set; }
    }
}
