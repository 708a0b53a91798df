/*
 * Response body for VAT declaration calls, with a return code, a description and
 * ErreurDeclarationTVA items as public serialized fields; listeErreurs stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class RetourDeclarationTVA
    {
        [DataMember]
        public Int32 codeRetour;

        [DataMember]
        public String description;

        [DataMember]
        public List<ErreurDeclarationTVA> listeErreurs;

        public RetourDeclarationTVA()
        {
        }

    }
}
