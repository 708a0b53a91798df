/*
 * Serializable FEC error record holding a BRIDATOEnumErreursFec code and its description; callers
 * supply the text themselves, as this class has no message table.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
using System;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class ErreurFEC
    {
        [DataMember]
        public BRIDATOEnumErreursFec Erreur { get; set; }

        [DataMember]
        public String Description { get; set; }

        public ErreurFEC()
        {

        }

        public ErreurFEC(BRIDATOEnumErreursFec erreur, String description)
        {
            this.Erreur = erreur;
            this.Description = description;
        }
    }
}
