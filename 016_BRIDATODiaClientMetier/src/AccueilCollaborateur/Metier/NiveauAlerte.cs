/*
 * A mutable alert tally made of public fields: critical and warning counts, their descriptions and
 * an overall state.
 */
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using System.Collections.Generic;
namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Metier
{
    internal class NiveauAlerte
    {
        public int NombreCritique;
        public int NombreAvertissement;
        public List<string> Descriptions;
        public BRIDATOEnumIndicateurEtat Etat;

        /// <summary>
        /// Starts at zero counts, an empty description list and state Aucun.
        /// </summary>
        public NiveauAlerte()
        {
            NombreCritique = 0;
            NombreAvertissement = 0;
            Descriptions = new List<string>();
            Etat = BRIDATOEnumIndicateurEtat.Aucun;
        }
    }
}
