/*
 * Holds one ledger row. It flattens entry-line fields (LE_), entry fields (ECR_), the account code
 * and label, and analytic fields (ANA_) into one object. It also has Analytiques and Echeance
 * lists for nested detail.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class GrandLivre
    {
        #region Analytique 
        public int    CAB_CODE    { get; set; }
        #endregion

        #region LigneEcriture
        public string BAL_REV     { get; set; }
        public string JNL_CODE    { get; set; }
        public string UN_CODE     { get; set; }
        public string LE_GED      { get; set; }
        public string LettrageN   { get; set; }

        /// <summary>
        /// Nothing here derives DateEcriture from ECR_ANNEE, ECR_MOIS and LE_JOUR. It stays
        /// default(DateTime) unless set.
        /// </summary>
        public DateTime DateEcriture { get; set; }

        #endregion

        #region GrandLivre

        public int    ANA_CODE     { get; set; }
        /// <summary>
        /// Each debit and credit comes as an _ORG and a _PIV decimal value, on both the analytic
        /// and the entry-line side. LE_QTE and LE_TAUX below are double instead.
        /// </summary>
        public decimal    ANA_DEB_ORG  { get; set; }
        public decimal    ANA_DEB_PIV  { get; set; }
        public decimal    ANA_CRE_ORG  { get; set; }
        public decimal    ANA_CRE_PIV  { get; set; }
        public int    ANA_LE_CODE  { get; set; }
        public string ANA_N1       { get; set; }
        public string ANA_N2       { get; set; }
        public string ANA_N3       { get; set; }
        public decimal    ANA_QTE      { get; set; }
        public decimal    ANA_QTE2     { get; set; }
        public string CPT_CODE     { get; set; }
        public string CPT_LIB      { get; set; }
        public int ECR_CODE      { get; set; }
        public int ECR_ANNEE     { get; set; }
        public DateTime ECR_DATE_SAI { get; set; }
        public int ECR_MOIS      { get; set; }
        public string ECR_MON      { get; set; }
        public string ECR_GED      { get; set; }
        public string ECR_NOTE     { get; set; }
        public int LE_CODE       { get; set; }
        public decimal LE_CRE_ORG    { get; set; }
        public decimal LE_CRE_PIV    { get; set; }
        public decimal LE_DEB_ORG    { get; set; }
        public decimal LE_DEB_PIV    { get; set; }
        public string LE_FACTURE   { get; set; }
        public int LE_JOUR       { get; set; }
        /// <summary>
        /// Partial lettering uses two separate flags here, apart from the LettrageN string.
        /// </summary>
        public bool LE_LET_PARTIEL { get; set; }
        public bool LE_LET_P1 { get; set; }
        public string LE_LIB       { get; set; }
        public string LE_PIECE     { get; set; }
        public double LE_QTE       { get; set; }
        public string LE_REGL      { get; set; }
        public double LE_TAUX      { get; set; }

        /// <summary>
        /// Neither list is initialized, so both are null until assigned. Code that adds items must
        /// create them first.
        /// </summary>
        public List<Analytique> Analytiques { get; set; }
        public List<Echeance> Echeance { get; set; }

        #endregion
    }
}
