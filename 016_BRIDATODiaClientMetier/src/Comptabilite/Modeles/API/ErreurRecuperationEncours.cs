/*
 * Serializable error for outstanding-balance (encours) retrieval, pairing a
 * BRIDATOEnumErreursEncours code with a caller-supplied description; no message table exists for
 * these codes.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurRecuperationEncours
    {
        [DataMember]
        public BRIDATOEnumErreursEncours Erreur { get; set; }

        [DataMember]
        public String Description { get; set; }

        public ErreurRecuperationEncours()
        {

        }

        public ErreurRecuperationEncours(BRIDATOEnumErreursEncours erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }
    }
}
