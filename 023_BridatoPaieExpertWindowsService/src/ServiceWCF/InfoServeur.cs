/*
 * Flattens a ResultatMaj into a WCF data contract: the date of the last check, plus a state and a
 * message for Parametrage and for Programme, each exposed as a DataMember.
 */
using Bridato.PaieExpert.WindowsService.MiseAJour;
using System;
using System.Runtime.Serialization;

namespace Bridato.PaieExpert.WindowsService.ServiceWCF {

    [DataContract]
    public class InfoServeur {

        [DataMember]
        public DateTime DateDernierVerifMaj { get; set; }
        [DataMember]
        public EtatMaj ParametrageEtat { get; set; }

        [DataMember]
        public string ParametrageMsgMaj { get; set; }

        [DataMember]
        public EtatMaj ProgrammeEtat { get; set; }

        [DataMember]
        public string ProgrammeMsgMaj { get; set; }

        public InfoServeur() { }
        /// <summary>
        /// Reads res.Parametrage and res.Programme without null checks, so res and both of those
        /// members must be set.
        /// </summary>
        internal InfoServeur(ResultatMaj res) {
            DateDernierVerifMaj = res.DateHeure;
            ParametrageEtat = res.Parametrage.Etat;
            ParametrageMsgMaj = res.Parametrage.Message;
            ProgrammeEtat = res.Programme.Etat;
            ProgrammeMsgMaj = res.Programme.Message;
        }
    }
}
