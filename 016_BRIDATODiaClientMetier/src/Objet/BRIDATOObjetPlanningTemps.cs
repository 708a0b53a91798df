/*
 * Carries one planned time entry with its dossier, fiscal year, mission and prestation codes and
 * the collaborators assigned to it.
 */
using BRIDATO.DiaClient.Gestion;
using System;

namespace BRIDATO.DiaClient.Metier.Objet
{
    public class BRIDATOObjetPlanningTemps : BRIDATOObjetDia
    {
        public long PlanningId { get; set; }

        /// <summary>
        /// DateTime.Today is read for each new instance, so both dates start at midnight of the day
        /// the object is created.
        /// </summary>
        public DateTime? DateDebut { get; set; } = DateTime.Today;

        public DateTime? DateFin { get; set; } = DateTime.Today;

        public string Libelle { get; set; }

        public double Duree { get; set; }

        public decimal Quantite { get; set; }

        public string CodeDossier { get; set; }

        public string CodeExercice { get; set; }

        public string CodeMission { get; set; }

        public string CodePrestation { get; set; }

        /// <summary>
        /// A public field rather than a property, and null until assigned.
        /// </summary>
        public BRIDATOEnrPlanning_collab[] Collaborateurs;
    }
}
