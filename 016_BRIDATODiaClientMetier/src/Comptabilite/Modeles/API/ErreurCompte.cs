/*
 * Carries one account error across a data contract as an error code and a free-text description.
 * The parameterless constructor leaves both at their defaults, and the other constructor stores
 * both as given.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurCompte
    {
        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public BRIDATOEnumErreursCompte Erreur { get; set; }

        public ErreurCompte()
        {

        }

        public ErreurCompte(BRIDATOEnumErreursCompte erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }
    }
}
