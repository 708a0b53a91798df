/*
 * Names the kinds of MySQL administration action, each carrying a French display label through
 * DescriptionAttribute. Only AUCUN is set explicitly to zero, and the rest count up from it.
 */
using System;

namespace BRIDATO.BaseSysteme.Gestion.Log.Enum
{
    public enum BRIDATOEnumTypeActionAdminMySQL
    {
        [System.ComponentModel.Description("Aucun")] AUCUN = 0,
		[System.ComponentModel.Description("Sauvegarde")] SAUVEGARDE,
        [System.ComponentModel.Description("Optimisation")] OPTIMISATION,
		[System.ComponentModel.Description("Table cassée")] TABLE_CASSEE,
        [System.ComponentModel.Description("Table à optimiser")] TABLE_A_OPTIMISER,
		[System.ComponentModel.Description("GED")] GED,
		[System.ComponentModel.Description("Compteurs")] COMPTEUR,
		[System.ComponentModel.Description("Nomades")] NOMADE,
		[System.ComponentModel.Description("Erreur système")] SYSTEME,
		/// <summary>
		/// ESPACE_DISQUE gets the value 9 by counting, so inserting a member earlier would renumber
		/// it.
		/// </summary>
		[System.ComponentModel.Description("Espace disque")] ESPACE_DISQUE,
    }
}
