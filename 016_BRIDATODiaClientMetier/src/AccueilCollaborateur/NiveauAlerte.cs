/*
 * Holds the alert counts, the tax filing deadlines and the overall indicator state for one alert
 * level.
 */
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet.Alerte;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur
{
    internal class NiveauAlerte
    {
        public int NombreCritique;
        public int NombreAvertissement;
        public List<BRIDATOObjetEcheanceDeclarationFiscale> EcheancesDeclarationsFiscales;
        public BRIDATOEnumIndicateurEtat Etat;

        /// <summary>
        /// Starts with zero counts, an empty deadline list and the state Aucun, so callers can add
        /// to the list without a null check.
        /// </summary>
        public NiveauAlerte()
        {
            NombreCritique = 0;
            NombreAvertissement = 0;
            EcheancesDeclarationsFiscales = new List<BRIDATOObjetEcheanceDeclarationFiscale>();
            Etat = BRIDATOEnumIndicateurEtat.Aucun;
        }
    }
}
