/*
 * DataContract payload with a string Db and the booleans Dbr and Fiddler, each serialized under
 * its own name.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonBase
    {
        [DataMember]
        public string Db { get; set; }
        [DataMember]
        public bool Dbr { get; set; }
        [DataMember]
        public bool Fiddler { get; set; }
    }
}
