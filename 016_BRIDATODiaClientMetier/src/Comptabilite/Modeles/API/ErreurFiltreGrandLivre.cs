/*
 * Serializable general-ledger filter error: a BRIDATOEnumErreursGrandLivre code plus its
 * description, set through the two-argument constructor or left at defaults by the empty one.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurFiltreGrandLivre
    {
        [DataMember]
        public BRIDATOEnumErreursGrandLivre Erreur { get; set; }

        [DataMember]
        public String Description { get; set; }

        public ErreurFiltreGrandLivre()
        {

        }

        public ErreurFiltreGrandLivre(BRIDATOEnumErreursGrandLivre erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }
    }
}
