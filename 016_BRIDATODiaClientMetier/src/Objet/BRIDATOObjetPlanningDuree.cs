/*
 * Planned duration for one collaborator: a total plus (date, duree) tuples; nothing here computes
 * DureeTotal from the tuples.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Objet
{
    public class BRIDATOObjetPlanningDuree : BRIDATOObjetDia
    {
        public string CodeCollaborateur { get; set; }
        public double DureeTotal { get; set; }
        public List<(DateTime date, double duree)> Durees { get; set; }
    }
}
