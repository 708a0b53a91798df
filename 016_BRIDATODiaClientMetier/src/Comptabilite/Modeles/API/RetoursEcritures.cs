/*
 * Groups several RetourEcriture results under an overall return code and description; the list is
 * null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class RetoursEcritures
    {
        [DataMember]
        public Int32 CodeRetour { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public List<RetourEcriture> ErreurRetoursEcritures { get; set; }
    }
}
