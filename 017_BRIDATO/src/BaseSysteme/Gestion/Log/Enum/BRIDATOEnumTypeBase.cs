/*
 * Classifies databases by kind, each member carrying a French display label through
 * DescriptionAttribute. Only AUCUN has an explicit value, and the rest count upward from it.
 */
using System;

namespace BRIDATO.BaseSysteme.Gestion.Log.Enum
{
    public enum BRIDATOEnumTypeBase
    {
		[System.ComponentModel.Description("Aucun")] AUCUN = 0,
		[System.ComponentModel.Description("Dossier i-Paie")] IPAIE,
		[System.ComponentModel.Description("Dossier i-Comptes")] DOSSIER_ICOMPTA,
		[System.ComponentModel.Description("Commun i-Comptes")] COMMUN_ICOMPTA,
		[System.ComponentModel.Description("DiaClient")] AWDIACLIENT,
		[System.ComponentModel.Description("Système")] SYSTEME,
		[System.ComponentModel.Description("Délocalisé")] DELOCALISE,
		[System.ComponentModel.Description("Messagerie")] MESSAGERIE,
		[System.ComponentModel.Description("Archive")] ARCHIVE,
		[System.ComponentModel.Description("Dossier ComptabilitéSQL")] COMPTA_EXPERT_DOSSIER,
		[System.ComponentModel.Description("Commun ComptabilitéSQL")] COMPTA_EXPERT_COMMUN,
		[System.ComponentModel.Description("Commun BRIDATO Paie")] ACDPAIE_COMMUN,
		[System.ComponentModel.Description("Dossiers BRIDATO Paie")] ACDPAIE_DOSSIER,
		[System.ComponentModel.Description("Autre")] AUTRE,
        /// <summary>
        /// ACDSYSTEME follows AUTRE (13) and takes the value 14. Inserting a member before it would
        /// shift its number, so anything holding these values as integers depends on this order.
        /// </summary>
        [System.ComponentModel.Description("BRIDATOSystème")] ACDSYSTEME
    }
}
