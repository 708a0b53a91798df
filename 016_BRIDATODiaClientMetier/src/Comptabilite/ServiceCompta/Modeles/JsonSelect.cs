/*
 * DataContract payload like JsonRequete with an extra Ric flag. Fiddler is explicitly initialized
 * to false, which is also the default for bool.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonSelect
    {
        [DataMember]
        public string Db { get; set; }
        [DataMember]
        public bool Dbr { get; set; }
        [DataMember]
        public string Rq { get; set; }
        [DataMember]
        public bool Ric { get; set; }
        [DataMember]
        public string Tb { get; set; }
        [DataMember]
        public bool Fiddler { get; set; } = false;
    }
}
