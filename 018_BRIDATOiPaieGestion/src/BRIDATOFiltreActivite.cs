using BRIDATO.SQL;
using BRIDATO.Util;
using System.Linq;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Holds the criteria for selecting activities; ToSqlQuery turns them into a SQL condition and
    /// calculLibelleFiltre into a readable label, and the two read the same fields.
    /// </summary>
    public class BRIDATOFiltreActivite
    {
        /// <summary>
        /// interpreteur de sql.
        /// </summary>
        private BRIDATOChaineSQL outilSQL;

        /// <summary>
        /// id activite.
        /// </summary>
        public long actId { get; set; }

        /// <summary>
        /// When non-null and non-empty, restricts the result to these activity ids through an IN
        /// condition; null or empty adds no condition.
        /// </summary>
        public long[] tabActId { get; set; }

        /// <summary>
        /// Same as tabActId but matched against ACTIVITE.ACT_ID_PAIE.
        /// </summary>
        public long[] tabActIdPaie { get; set; }

        /// <summary>
        /// id employe.
        /// </summary>
        public long empId { get; set; }

        /// <summary>
        /// code etablissement.
        /// </summary>
        public string sEtabCode { get; set; }

        /// <summary>
        /// code service.
        /// </summary>
        public string sServiceCode { get; set; }

        /// <summary>
        /// type contrat code.
        /// </summary>
        public string sTypeContratCode { get; set; }

        /// <summary>
        /// condition emploi.
        /// </summary>
        public string sCondEmpCode { get; set; }

        /// <summary>
        /// categorie emploi.
        /// </summary>
        public string sCategorieCode { get; set; }

        /// <summary>
        /// contrat code.
        /// </summary>
        public string sContratCode { get; set; }

        /// <summary>
        /// nature emploi.
        /// </summary>
        public string sNatEmpCode { get; set; }

        /// <summary>
        /// nom employé contient.
        /// </summary>
        public string sNomEmployeContient { get; set; }

        /// <summary>
        /// prénom employé contient.
        /// </summary>
        public string sPrenomEmployeContient { get; set; }

        /// <summary>
        /// true si on prend les employés ayant une date de sortie.
        /// </summary>
        public bool bEmployeSortie { get; set; }

        /// <summary>
        /// true si on prend les employés ayant une date d'entrée futur.
        /// </summary>
        public bool bEmployeFutur { get; set; }

        /// <summary>
        /// true si on prend  les employés modifié.
        /// </summary>
        public bool bEmployeModifie { get; set; }

        /// <summary>
        /// true si on prend que les activités en cours.
        /// </summary>
        public bool bActiviteEntrees { get; set; }

        /// <summary>
        /// true si on prend que les employé avec une date de sortie sur la période.
        /// </summary>
        public bool bEmployeSortieSurPeriode { get; set; }

        /// <summary>
        /// true si on ne prend que les activités à valider.
        /// </summary>
        public bool bActivitesAValider { get; set; }

        /// <summary>
        /// true si on ne prend que les activités à dévalider.
        /// </summary>
        public bool bActivitesADevalider { get; set; }

        public BRIDATOFiltreActivite()
        {
        }

        /// <summary>
        /// representation string du filtre.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// renvoi la requete sql du filtre.
        /// </summary>
        /// <param name="periodeEnCoursAAAAMM"> date en cours.</param>
        /// <param name="cnx"> une connexion.</param>
        /// <returns> la requete sql (chaine.</returns>
        public string ToSqlQuery(string periodeEnCoursAAAAMM, BRIDATOBddCnx cnx)
        {
            this.outilSQL = new BRIDATOChaineSQL(cnx);
            // Every condition below starts with " AND ", so this neutral "AND 1" lets any number
            // of them be appended; callers prefix the result with "1", giving for example "1 AND 1
            // AND ACTIVITE.ACT_ID=5".
            string sResult = " AND 1";
            sResult += this.ajouteCondition("ACTIVITE.CONDIEMP_CODE", this.sCondEmpCode);
            sResult += this.ajouteCondition("ACTIVITE.CATEG_CODE", this.sCategorieCode);
            sResult += this.ajouteCondition("ACTIVITE.TYPECONTRAT_CODE", this.sTypeContratCode);
            sResult += this.ajouteCondition("ACTIVITE.SERVICE_CODE", this.sServiceCode);
            sResult += this.ajouteCondition("ACTIVITE.NATUREEMPLOI_CODE", this.sNatEmpCode);
            sResult += this.ajouteCondition("ACTIVITE.CONTRAT_CODE", this.sContratCode);
            sResult += this.ajouteCondition("ACTIVITE.ETAB_CODE", this.sEtabCode);
            if (!string.IsNullOrEmpty(this.sNomEmployeContient))
            {
                // The search text is wrapped in % before quoting, so it matches anywhere in the
                // name; an empty or null value adds no condition.
                sResult += " AND EMP_NOM like " + this.outilSQL.Quote("%" + this.sNomEmployeContient + "%");
            }
            if (!string.IsNullOrEmpty(this.sPrenomEmployeContient))
            {
                sResult += " AND EMP_PRENOM like " + this.outilSQL.Quote("%" + this.sPrenomEmployeContient + "%");
            }

            // Ids of zero or below are treated as "not set" and add no condition.
            if (this.actId > 0)
            {
                sResult += " AND ACTIVITE.ACT_ID=" + this.actId;
            }
            if (this.empId > 0)
            {
                sResult += " AND ACTIVITE.EMP_ID=" + this.empId;
            }

            if(this.tabActId != null && this.tabActId.Any())
            {
                sResult += " AND " + this.outilSQL.construitConditionIn(this.tabActId, "ACTIVITE.ACT_ID"); 
            }
            if (this.tabActIdPaie != null && this.tabActIdPaie.Any())
            {
                sResult += " AND " + this.outilSQL.construitConditionIn(this.tabActIdPaie, "ACTIVITE.ACT_ID_PAIE");
            }

            // Unless leavers are wanted, keeps activities still running on the first day of the
            // period or with no exit date; an exit date is stored as an empty string, not NULL,
            // when absent.
            if (!this.bEmployeSortie)
            {
                // Dates compare as strings, so with period "202403" the bound is '20240301'; this
                // relies on the column holding AAAAMMJJ text.
                sResult += " AND (ACT_DATE_SORTIE >=  " + this.outilSQL.Quote(periodeEnCoursAAAAMM + "01") + " OR ACT_DATE_SORTIE='')";
            }
            if (!this.bEmployeFutur)
            {
                // Day "31" is used as the end of every month; as a string bound it is not a real
                // date but still sorts after every day of that month.
                sResult += " AND ACT_DATE_ENTREE <= " + this.outilSQL.Quote(periodeEnCoursAAAAMM + "31");
            }
            if (this.bEmployeModifie)
            {
                sResult += " AND ((act_id_paie > 0 and act_i_etat = 1) or emp_b_modifie)";
            }

            if (this.bActiviteEntrees)
            {
                sResult += " AND ( " + this.outilSQL.Quote(periodeEnCoursAAAAMM + "01") + "<= ACT_DATE_ENTREE AND ACT_DATE_ENTREE <= " + this.outilSQL.Quote(periodeEnCoursAAAAMM + "31") + ")";
            }
            if (this.bEmployeSortieSurPeriode)
            {
                sResult += " AND (" + this.outilSQL.Quote(periodeEnCoursAAAAMM + "01") + " <= ACT_DATE_SORTIE AND ACT_DATE_SORTIE <= " + this.outilSQL.Quote(periodeEnCoursAAAAMM + "31") + ")";
            }
            if (this.bActivitesAValider)
            {
                // Also excludes future entries even when bEmployeFutur is true, so this flag alone
                // can narrow the set twice.
                sResult += " AND ACT_I_ETAT <= 2 AND ACT_DATE_ENTREE <= " + this.outilSQL.Quote(periodeEnCoursAAAAMM + "31");
            }
            if (this.bActivitesADevalider)
            {
                sResult += " AND ACT_I_ETAT < 3";
            }
            return sResult;
        }

        /// <summary>
        /// ajoute la condition et le critere dans le resultat.
        /// </summary>
        /// <param name="sRub"> rubrique.</param>
        /// <param name="sVal"> valeur rubrique.</param>
        /// <returns> valeur resultat.</returns>
        private string ajouteCondition(string sRub, string sVal)
        {
            // Returns an empty string when the value is null or empty, so unset criteria leave the
            // query unchanged.
            string sResult = "";
            if (!string.IsNullOrEmpty(sVal))
            {

                sResult += " AND " + sRub + "=" + this.outilSQL.Quote(sVal);
            }
            return sResult;
        }

        /// <summary>
        /// renvoi le libelle representant le filtre sous la forme d'un string.
        /// </summary>
        /// <param name="cnx"> connexion BDD.</param>
        /// <returns> le libelle representant le filtre.</returns>
        public string calculLibelleFiltre(BRIDATOBddCnx cnx)
        {
            // Each criterion appends "text; ", so the label ends with "; ".
            string sResult = "";

            if (this.bEmployeModifie)
            {
                sResult = this.AjouteCritere(sResult, "employés modifiés uniquement");
            }
            if (this.bEmployeSortieSurPeriode)
            {
                sResult = this.AjouteCritere(sResult, "employés sortis sur période");
            }
            if (!string.IsNullOrEmpty(this.sNomEmployeContient))
            {
                sResult = this.AjouteCritere(sResult, "nom contient : " + this.sNomEmployeContient);
            }
            if (!string.IsNullOrEmpty(this.sPrenomEmployeContient))
            {
                sResult = this.AjouteCritere(sResult, "prénom contient : " + this.sPrenomEmployeContient);
            }
            // Tests only for null, unlike ToSqlQuery which also skips empty strings; an empty code
            // here still triggers a lookup and a label.
            if (this.sCondEmpCode != null)
            {
                // One database lookup per set code; the label uses the record's sLibelle rather
                // than the code.
                string libelle = new BRIDATOTableCondition_emploi(cnx).SelectUnEnregistrement(this.sCondEmpCode).sLibelle;
                sResult = this.AjouteCritere(sResult, "condition : " + libelle);
            }
            if (this.sCategorieCode != null)
            {
                string libelle = new BRIDATOTableCateg_emploi(cnx).SelectUnEnregistrement(this.sCategorieCode).sLibelle;
                sResult = this.AjouteCritere(sResult, "catégorie : " + libelle);
            }

            if (this.sTypeContratCode != null)
            {
                string libelle = new BRIDATOTableType_contrat(cnx).SelectUnEnregistrement(this.sTypeContratCode).sLibelle;
                sResult = this.AjouteCritere(sResult, "type contrat : " + libelle);
            }
            if (this.sServiceCode != null)
            {
                string libelle = new BRIDATOTableService(cnx).SelectUnEnregistrement(this.sServiceCode).sLibelle;
                sResult = this.AjouteCritere(sResult, "service : " + libelle);
            }
            if (this.sNatEmpCode != null)
            {
                string libelle = new BRIDATOTableNature_emploi(cnx).SelectUnEnregistrement(this.sNatEmpCode).sLibelle;
                sResult = this.AjouteCritere(sResult, "nature emploi : " + libelle);
            }
            if (this.sContratCode != null)
            {
                string libelle = new BRIDATOTableContrat(cnx).SelectUnEnregistrement(this.sContratCode).sLibelle;
                sResult = this.AjouteCritere(sResult, "contrat : " + libelle);
            }
            if (this.sEtabCode != null)
            {
                // The site is shown by its code, without a lookup.
                sResult = this.AjouteCritere(sResult, "établissement : " + this.sEtabCode);
            }
            if (!this.bEmployeSortie)
            {
                sResult = this.AjouteCritere(sResult, "présent uniquement");
            }
            if (!this.bEmployeFutur)
            {
                sResult = this.AjouteCritere(sResult, "sans les futures entrées");
            }
            if (this.actId > 0)
            {
                // Replaces everything gathered so far rather than appending, so a single selected
                // activity hides the other criteria.
                sResult = "activité sélectionnée uniquement";
            }
            // Reached only when no flag or criterion added text, which requires bEmployeSortie and
            // bEmployeFutur both true.
            if (string.IsNullOrEmpty(sResult))
            {
                sResult = "Aucun filtre";
            }

            return sResult;
        }

        private string AjouteCritere(string libelle, string critere)
        {
            return libelle += (critere + "; ");
        }
    }
}
