/*
 * Grades administration log entries from Aucun at zero to Report at six, each with a French
 * DescriptionAttribute label.
 */
using System;

namespace BRIDATO.BaseSysteme.Gestion.Log.Enum
{
    public enum BRIDATOEnumTypeLogAdminMySQL
    {
        [System.ComponentModel.Description("Aucun")] Aucun = 0,
        [System.ComponentModel.Description("Erreur")] Erreur,
        [System.ComponentModel.Description("Avertissement")] Avertissement,
        [System.ComponentModel.Description("Information")] Information,
        [System.ComponentModel.Description("Succès")] Succes,
        [System.ComponentModel.Description("Trace")] Trace,
        /// <summary>
        /// The identifier is English while its label is French.
        /// </summary>
        [System.ComponentModel.Description("Rapport")] Report
    }
}
