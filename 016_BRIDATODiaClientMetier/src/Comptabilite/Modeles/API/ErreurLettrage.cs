/*
 * Serializable lettering error: a BRIDATOEnumErreursLettrage code and a description, filled
 * through the two-argument constructor or left at defaults by the empty one.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurLettrage
    {
        [DataMember]
        public BRIDATOEnumErreursLettrage Erreur { get; set; }
        [DataMember]
        public String Description { get; set; }

        public ErreurLettrage()
        {

        }

        public ErreurLettrage(BRIDATOEnumErreursLettrage erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }
    }
}
