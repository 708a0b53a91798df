// Stand-in for BRIDATO.PaieExpert.Gestion.Dossier.Bulletin.LigneBulletin of the payroll engine
// (vendor assembly): one line of a payslip (a salary element or a contribution).
using System.Runtime.Serialization;

namespace BRIDATO.PaieExpert.Gestion.Dossier.Bulletin
{
    [DataContract]
    public class LigneBulletin
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Libelle { get; set; }
        [DataMember] public double Base { get; set; }
        [DataMember] public double TauxSalarial { get; set; }
        /// <summary>Gain (positif) ou retenue salariale (négative).</summary>
        [DataMember] public double MontantSalarial { get; set; }
        [DataMember] public double TauxPatronal { get; set; }
        [DataMember] public double MontantPatronal { get; set; }
    }
}
