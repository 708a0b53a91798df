/*
 * Account record marked DataContract. Only its four DataMember properties are serialized, under
 * the names Code, Lib, typeCompte and Let; the remaining properties hold account settings for code
 * that sets or reads them directly.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    [DataContract]
    public class CompteComptable
    {
        [DataMember(Name = "Code")]
        public string CPT_CODE { get; set; }
        [DataMember(Name = "Lib")]
        public string CPT_LIB { get; set; }
        [DataMember(Name = "typeCompte")]
        public string CPT_CATEG { get; set; }
        [DataMember(Name = "Let")]
        public string CPT_LETTRABLE { get; set; }
        /// <summary>
        /// No DataMember appears from here down. Newtonsoft.Json also honours the DataContract
        /// opt-in, so both serializers skip these properties.
        /// </summary>
        public bool CPT_INTERDIT_SAISIE { get; set; }
        public bool CPT_COL { get; set; }
        public bool CPT_HT_AUTO { get; set; }
        public string CPT_POSTE_LIB { get; set; }
        public string CPT_POSTE_NOTE { get; set; }
        public string CPT_ANA { get; set; }
        public string CR_CODE { get; set; }
        public string CPT_REGROUP_EC { get; set; }
        public string CPT_QTE { get; set; }
        public string CPT_CPT_COL { get; set; }
        public string TVA_CODE { get; set; }
        public string CPT_REF { get; set; }
        public string CPT_COMPTE_REF { get; set; }
        public string CPT_ACT { get; set; }
        public bool CPT_INTRA_COMM { get; set; }
        public string CPT_TYPE_TVA { get; set; }
        public string CPT_ECR_TYPE { get; set; }
    }
}
