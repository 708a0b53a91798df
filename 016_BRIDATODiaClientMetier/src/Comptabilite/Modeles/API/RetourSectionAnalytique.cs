/*
 * Analytic-section response with PascalCase properties, so its serialized member names differ in
 * case from the other response classes' codeRetour, description and listeErreurs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class RetourSectionAnalytique
    {
        [DataMember]
        public Int32 CodeRetour { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public List<ErreurSectionAnalytique> ListeErreurs { get; set; }
    }
}
