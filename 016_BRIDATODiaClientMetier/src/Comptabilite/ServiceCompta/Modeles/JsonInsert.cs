/*
 * DataContract payload with JsonRequete's members (Db, Dbr, Rq, Tb and Fiddler) plus a Cai string.
 * Every property is a DataMember under its own name.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonInsert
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
        public string Cai { get; set; }
        [DataMember]
        public bool Fiddler { get; set; }
    }
}
