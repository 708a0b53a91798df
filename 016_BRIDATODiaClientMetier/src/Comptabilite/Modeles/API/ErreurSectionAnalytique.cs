/*
 * Serializable analytic-section error pairing a BRIDATOEnumErreursSectionAnalytique code with a
 * caller-supplied description, set through the two-argument constructor or left at defaults by the
 * empty one.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurSectionAnalytique
    {
        [DataMember]
        public BRIDATOEnumErreursSectionAnalytique Erreur { get; set; }

        [DataMember]
        public String Description { get; set; }

        public ErreurSectionAnalytique()
        {

        }

        public ErreurSectionAnalytique(BRIDATOEnumErreursSectionAnalytique erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }
    }
}
