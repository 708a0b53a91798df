/*
 * Describes one field of a result set: strings Dt, Dl and Fn, an integer Sz and a boolean Rq.
 * JsonSelectResult holds a list of these.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonProprietesChamp
    {
        [DataMember]
        public string Dt { get; set; }
        [DataMember]
        public string Dl { get; set; }
        [DataMember]
        public string Fn { get; set; }
        [DataMember]
        public int Sz { get; set; }
        [DataMember]
        public bool Rq { get; set; }
    }
}
