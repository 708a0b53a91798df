/*
 * DataContract payload with the Db, Rq and Tb strings and the Dbr and Fiddler flags. Each is a
 * DataMember under its own name.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonRequete
    {
        [DataMember]
        public string Db { get; set; }
        [DataMember]
        public bool Dbr { get; set; }
        [DataMember]
        public string Rq { get; set; }
        [DataMember]
        public string Tb { get; set; }
        [DataMember]
        public bool Fiddler { get; set; }
    }
}
