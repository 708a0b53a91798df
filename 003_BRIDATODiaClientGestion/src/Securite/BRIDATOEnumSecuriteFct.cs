namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Droits fonctionnels : le nom de chaque membre est la valeur de DROITFCT_CODE
    /// (comparé par nom dans BRIDATOTableProfilfct_droit.isSecurise).
    /// </summary>
    public enum BRIDATOEnumSecuriteFct
    {
        /// <summary>
        /// Names are compared with DROITFCT_CODE, so renaming a member changes which right it
        /// checks. That includes a change of case or of the accented letter in
        /// isuiteERP_GestionAccès. Implicit numbers follow the order of declaration.
        /// </summary>
        AccesApplicationRAWeb,
        DIA_PARAM_IA_BLOCAGE,
        FCT_GED_PDC_EMAIL_IN_AND_OUT,
        FCT_PLANNING_AUTRECOLLAB,
        FCT_PLANNING_CREATION_TACHE_PAIE,
        FCT_PLANNING_MODIFTACHE,
        FCT_PLANNING_MODIF_TACHE_AUTRE_CREAT,
        FCT_PLANNING_MODIF_TACHE_ENVOYE_PAIE,
        FCT_PLANNING_SUP_TACHE_AUTRE_CREAT,
        FCT_TEMPS_FORCE,
        FCT_TEMPS_VALIDATION_COMPTA_AUX,
        ISUITE_BTN_IGEDEXPERT,
        PPT_BORD,
        PROD_COMPTA,
        PROD_PAIE,
        PROD_RCA,
        Temps_ValiderOuDevaliderTempsAnterieurs,
        iClasse_KPI,
        iClasse_classement,
        iClasse_commercial,
        iClasse_comptabilite,
        iClasse_gestionClientsFinalisations,
        iClasse_paie,
        iClasse_paieBRIDATO,
        iClasse_paieGestion,
        iClasse_pilotage,
        iComptehomeOpenBankingAcces,
        iDocument_renseignement_prospect,
        iDocument_tableauDeBordIntelligent,
        iDocument_tableauxDeBord,
        iIxviNex_esignatureAPI,
        isuiteERP_AffGestionAcces,
        isuiteERP_AffMEG,
        isuiteERP_AffRetour,
        isuiteERP_Affinoterp,
        isuiteERP_GestionAccès
    }
}
