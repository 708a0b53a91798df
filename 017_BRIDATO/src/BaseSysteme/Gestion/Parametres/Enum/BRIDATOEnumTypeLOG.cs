/*
 * Declares two log kinds with no explicit values, so default(BRIDATOEnumTypeLOG) is Trigger, value
 * 0.
 */
using System;

namespace BRIDATO.BaseSysteme.Gestion.Parametres.Enum
{
    public enum BRIDATOEnumTypeLOG
    {
        [System.ComponentModel.Description("Log Trigger")] Trigger,
        [System.ComponentModel.Description("Log Tableau de bord")] Tableau_de_Bord
    }
}
