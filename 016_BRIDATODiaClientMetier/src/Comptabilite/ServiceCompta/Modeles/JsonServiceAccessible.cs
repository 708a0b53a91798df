/*
 * DataContract payload with a string InfoServeur and an integer Resultat, both serialized under
 * their own names.
 */
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonServiceAccessible
    {
        [DataMember]
        public string InfoServeur { get; set; }
        [DataMember]
        public int Resultat { get; set; }
    }
}
