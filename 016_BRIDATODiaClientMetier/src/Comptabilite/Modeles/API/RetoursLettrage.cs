/*
 * Data-contract reply carrying a return code, an optional description and an optional list of
 * ErreurLettrage errors.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class RetoursLettrage
    {
        [DataMember]
        public int CodeRetour { get; set; }
        [DataMember]
        public string? Description { get; set; }
        [DataMember]
        public List<ErreurLettrage>? ErreursRetoursLettrage { get; set; }
    }
}
