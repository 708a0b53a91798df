/*
 * Names the figures reported about MySQL administration runs, such as durations, database counts,
 * errors, warnings and document counts. Each figure carries a French label through
 * DescriptionAttribute. Values start at AUCUN, set to zero, and go up by one in declaration order.
 */
using System;

namespace BRIDATO.BaseSysteme.Gestion.Log.Enum
{
    public enum BRIDATOEnumTypeInfoAdminMySQL
    {
		[System.ComponentModel.Description("")] AUCUN = 0,
		[System.ComponentModel.Description("Durée totale de la dernière session")] DUREE_SESSION,
                /// <summary>
                /// This line is indented differently, but TOTAL still takes the next value in
                /// sequence, 2.
                /// </summary>
                [System.ComponentModel.Description("Nombre total de base par action")] TOTAL,
		[System.ComponentModel.Description("Nombre de base effectuées")] EFFECTUE,
		[System.ComponentModel.Description("Durée de l'action")] DUREE,
		[System.ComponentModel.Description("Nombre d'erreurs")] ERREURS,
		[System.ComponentModel.Description("Nombre d'avertissements")] WARNINGS,
		[System.ComponentModel.Description("Nombre de documents traités")] DOC_TRAITES,
		[System.ComponentModel.Description("Nombre de documents jamais analysés")] DOC_JAMAIS_ANALYSES,
		[System.ComponentModel.Description("Nombre de documents manquants/erronés")] DOC_MANQUANTS,
		[System.ComponentModel.Description("Nombre de sauvegarde optimisée")] SAUVEGARDE_OPTIMISEE,
		[System.ComponentModel.Description("Nombre de tables optimisées")] TABLES_OPTIMISEES,
		[System.ComponentModel.Description("Durée de l'analyse")] DUREE_ANALYSE,
		[System.ComponentModel.Description("Autre")] AUTRE,
		[System.ComponentModel.Description("Jour de l'optimisation")] JOUR_OPTIMISATION,
		[System.ComponentModel.Description("Outils Serveur")] OUTILS_SERVEUR,
		[System.ComponentModel.Description("Configuration")] CONFIGURATION,
		/// <summary>
		/// Fin is the last member, with the value 17, so a member added after it would take 18.
		/// </summary>
		[System.ComponentModel.Description("Fin")] Fin
    }
}
