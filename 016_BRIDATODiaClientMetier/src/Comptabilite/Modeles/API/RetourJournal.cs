/*
 * Response body for journal calls, with a return code, a description and ErreurJournal items built
 * by ErreurJournal.Construire; listeErreurs stays null until assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API
{
    [DataContract]
    public class RetourJournal
    {
        [DataMember]
        public Int32 codeRetour;

        [DataMember]
        public String description;

        [DataMember]
        public List<ErreurJournal> listeErreurs;

        public RetourJournal()
        {
        }
    }
}
