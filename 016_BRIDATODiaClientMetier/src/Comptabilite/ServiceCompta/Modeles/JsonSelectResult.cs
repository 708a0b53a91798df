/*
 * Select result with three DataMembers: C, a list of strings; V, a list of lists of strings; and
 * P, a list of JsonProprietesChamp.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles
{
    [DataContract]
    public class JsonSelectResult
    {
        [DataMember]
        public List<string> C { get; set; }
        [DataMember]
        public List<List<string>> V { get; set; }
        [DataMember]
        public List<JsonProprietesChamp> P { get; set; }
    }
}
