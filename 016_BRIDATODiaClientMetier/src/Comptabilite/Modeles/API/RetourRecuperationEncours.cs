/*
 * Response body for outstanding-balance retrieval, with a return code, a description and
 * ErreurRecuperationEncours items as serialized fields; listeErreurs stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class RetourRecuperationEncours
    {
        [DataMember]
        public Int32 codeRetour;

        [DataMember]
        public String description;

        [DataMember]
        public List<ErreurRecuperationEncours> listeErreurs;

        public RetourRecuperationEncours()
        {
        }
    }
}
