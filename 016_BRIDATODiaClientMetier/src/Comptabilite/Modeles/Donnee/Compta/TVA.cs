/*
 * VAT code record whose column-style property names are serialized under short contract names such
 * as Code, Datefin, Lib and Taux. Datefin maps to the nullable TVA_DATE_VALIDITE, so a code may
 * carry no end date.
 */
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    [DataContract]
    public class TVA
    {
        [DataMember(Name = "Code")]
        public String TVA_CODE { get; set; }

        [DataMember(Name = "Datefin")]
        public DateTime? TVA_DATE_VALIDITE { get; set; }

        [DataMember(Name = "Lib")]
        public String TVA_LIB { get; set; }

        [DataMember(Name = "Taux")]
        public Double TVA_TAUX { get; set; }

        [DataMember(Name = "CptDedu")]
        public String TVA_CPT_DEDUCTIBLE { get; set; }

        [DataMember(Name = "CptColl")]
        public String TVA_CPT_COLLECTEE { get; set; }
    }
}
