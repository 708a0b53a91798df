/*
 * Result for one accounting entry: return code, description, the ErreurEcriture list and
 * codeEcriture, an integer that defaults to 0; all are auto-properties, not fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class RetourEcriture
    {
        [DataMember]
        public Int32 codeRetour { get; set; }

        [DataMember]
        public String description { get; set; }

        [DataMember]
        public List<ErreurEcriture> listeErreurs { get; set; }

        [DataMember]
        public int codeEcriture { get; set; }
    }
}
