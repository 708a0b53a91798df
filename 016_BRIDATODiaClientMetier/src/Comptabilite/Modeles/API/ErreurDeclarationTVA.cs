/*
 * Pairs a VAT-declaration error code with a description, both serialized as data members. There is
 * only the two-argument constructor, so code creating one must supply both values.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurDeclarationTVA
    {
        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public BRIDATOEnumErreursDeclarationTVA Erreur { get; set; }

        public ErreurDeclarationTVA(BRIDATOEnumErreursDeclarationTVA erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }
    }
}
