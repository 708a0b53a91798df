using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// la table activité.
    /// </summary>
    [BRIDATOAttributSecuriteActivite()]
    class BRIDATOTableActivite : BRIDATOTable<BRIDATOEnrActivite>
    {
        /// <summary>
        /// constructeur.
        /// </summary>
        /// <param name="bddcnx"> une connexion. </param>
        public BRIDATOTableActivite(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        /// <summary>
        /// constructeur.
        /// </summary>
        /// <param name="bddcnx"> une connexion.</param>
        /// <param name="barchive"> true si archive.</param>
        internal BRIDATOTableActivite(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// recupere le type d'enregistrement quelest.
        /// </summary>
        /// <returns> le type d'enregistrement.</returns>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrActivite);
        }

        /// <summary>
        /// tableau d'employes lié a cette table.
        /// </summary>
        public BRIDATOEnrEmploye[] employes
        {
            get
            {
                return this.getArrayTableLie("employes").Cast<BRIDATOEnrEmploye>().ToArray();
            }
        }

        /// <summary>
        /// tableau de nature d'emploi lié a cette table.
        /// </summary>
        public BRIDATOEnrNature_emploi[] nature_emplois
        {
            get
            {
                return this.getArrayTableLie("nature_emplois").Cast<BRIDATOEnrNature_emploi>().ToArray();
            }
        }

        /// <summary>
        /// tableau d'echelon lié a cette table.
        /// </summary>
        public BRIDATOEnrEchelon[] echelons
        {
            get
            {
                return this.getArrayTableLie("echelons").Cast<BRIDATOEnrEchelon>().ToArray();
            }
        }

        /// <summary>
        /// tableau de motif entree/sortie lié a cette table.
        /// </summary>
        public BRIDATOEnrMotif_es[] motif_esENTREE
        {
            get
            {
                return this.getArrayTableLie("motif_esENTREE").Cast<BRIDATOEnrMotif_es>().ToArray();
            }
        }

        /// <summary>
        /// tableau de motif entree/sortie lié a cette table.
        /// </summary>
        public BRIDATOEnrMotif_es[] motif_esSORTIE
        {
            get
            {
                return this.getArrayTableLie("motif_esSORTIE").Cast<BRIDATOEnrMotif_es>().ToArray();
            }
        }

        /// <summary>
        /// tableau d'etablissement lié a cette table.
        /// </summary>
        public BRIDATOEnrEtablissement[] etablissements
        {
            get
            {
                return this.getArrayTableLie("etablissements").Cast<BRIDATOEnrEtablissement>().ToArray();
            }
        }
        /// <summary>
        /// tableau de contrat lié a cette table.
        /// </summary>
        public BRIDATOEnrContrat[] contrats
        {
            get
            {
                return this.getArrayTableLie("contrats").Cast<BRIDATOEnrContrat>().ToArray();
            }
        }
        /// <summary>
        /// tableau de condition emploi lié a cette table.
        /// </summary>
        public BRIDATOEnrCondition_emploi[] condition_emplois
        {
            get
            {
                return this.getArrayTableLie("condition_emplois").Cast<BRIDATOEnrCondition_emploi>().ToArray();
            }
        }
        /// <summary>
        /// tableau de categorie lié a cette table.
        /// </summary>
        public BRIDATOEnrCateg_emploi[] categ_emplois
        {
            get
            {
                return this.getArrayTableLie("categ_emplois").Cast<BRIDATOEnrCateg_emploi>().ToArray();
            }
        }

        /// <summary>
        /// tableau de type de contrat lié a cette table.
        /// </summary>
        public BRIDATOEnrType_contrat[] type_contrats
        {
            get
            {
                return this.getArrayTableLie("type_contrats").Cast<BRIDATOEnrType_contrat>().ToArray();
            }
        }

        /// <summary>
        /// tableau de service lié a cette table.
        /// </summary>
        public BRIDATOEnrService[] services
        {
            get
            {
                return this.getArrayTableLie("services").Cast<BRIDATOEnrService>().ToArray();
            }
        }

        /// <summary>
        /// renvoi le tableau d'établissement pour les activités en cours.
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrEtablissement[] recupEtablissements()
        {
            // Forces the records to be enumerated before the linked site array is read.
            this.enregistrements.Count();
            return this.etablissements;
        }

        /// <summary>
        /// Récupere une activité en fonction de son identifant.
        /// </summary>
        /// <param name="actId"> l'id de l'activité.</param>
        /// <returns> l'activité.</returns>
        public BRIDATOEnrActivite recupActivite(long actId)
        {
            // Goes through the secured select, so an activity outside the user's rights returns
            // null just like a missing id.
            SQLSelectEnregistrementsAvecSecurite("ACTIVITE.ACT_ID=" + actId);
            if (premierEnregistrementExist())
            {
                return AffectBAvalider(this.enregistrements[0]);
            }
            return null;
        }

        /// <summary>
        /// renvoi un tableau d'activité en fonction d'un filtre.
        /// </summary>
        /// <param name="filtre"> le filtre.</param>
        /// <returns> le tableau d'activité.</returns>
        public BRIDATOEnrActivite[] recupActivites(BRIDATOFiltreActivite filtre)
        {
            // "1" starts the WHERE clause that the filter's leading " AND ..." parts continue; the
            // period comes from the connection, which must be a BRIDATOBddiPaieCnx.
            this.SQLSelectEnregistrementsAvecSecurite("1" + filtre.ToSqlQuery(((BRIDATOBddiPaieCnx)this.cnx).PeriodeEnCours, this.cnx));
            // Activities with no employee are dropped, since sorting reads oEmploye.sNom.
            return this.enregistrements.Where(T => T.oEmploye != null).Select(T => this.AffectBAvalider(T)).OrderBy(T=>T.oEmploye.sNom).ToArray();
        }

        /// <summary>
        /// renvoi un tableau d'activité en fonction d'un tableau d'identifiant d'activité.
        /// </summary>
        /// <param name="actids"> le tableau d'identifiant d'activitité.</param>
        /// <returns> un array triés par nom d'employé.</returns>
        public BRIDATOEnrActivite[] recupActivites(long[] actids)
        {
            this.SQLSelectEnregistrementsAvecSecurite(this.outilSQL.construitConditionIn(actids, "ACTIVITE.ACT_ID"));
            return this.enregistrements.Where(T => T.oEmploye != null).Select(T => this.AffectBAvalider(T)).OrderBy(T => T.oEmploye.sNom).ToArray();
        }

        public BRIDATOEnrEmploye RecupererEmployeUnique(string email)
        {
            // The address is matched as the whole field, allowing trailing whitespace; it is
            // escaped, so regex characters in it are taken literally.
            string condition = "^" + Regex.Escape(email) + "\\s*$";
            // Uses the select without the security restriction used elsewhere in this class.
            this.SQLSelectEnregistrements("EMPLOYE.EMP_EMAIL RLIKE " + this.outilSQL.Quote(condition));
            return this.enregistrements?.FirstOrDefault()?.oEmploye;
        }

        /// <summary>
        /// retourne le nb d'activité d'un filtre.
        /// </summary>
        /// <param name="filtre"> le filtre non null.</param>
        /// <returns> le nb d'activité.</returns>
        public long recupiNbActivites(BRIDATOFiltreActivite filtre)
        {
            // Builds the same condition as recupActivites, so the count matches the number of rows
            // that select would return before the employee-less ones are dropped.
            return this.SQLCompte("1" + filtre.ToSqlQuery(((BRIDATOBddiPaieCnx)this.cnx).PeriodeEnCours, this.cnx));
        }

        /// <summary>
        /// affecte a l'activité la valeur de bavalider (true si l'activité est bullétinnable, false sinon).
        /// </summary>
        /// <param name="act"> l'activité à calculer la valeur.</param>
        /// <returns> l'activité affecter.</returns>
        private BRIDATOEnrActivite AffectBAvalider(BRIDATOEnrActivite act)
        {
            BRIDATOBddiPaieCnx cnxipaie = (BRIDATOBddiPaieCnx)this.cnx;
            // These stay at DateTime's default when there is no exit date; the second clause below
            // is then false before they are compared.
            DateTime ddateFinactivite = new DateTime();
            DateTime dDebutPeriode = new DateTime();
            DateTime dDebutPeriodeSuivante = new DateTime();

            if (act.dDateSortie != "")
            {
                ddateFinactivite = BRIDATODate.DateChaineVersDateTime(act.dDateSortie);

                dDebutPeriode = BRIDATODate.DateChaineVersDateTime(cnxipaie.PeriodeEnCours + "01");
                // Exit bound is the first day of the next month: for period "202403" an exit
                // before 2024-04-01 counts.
                dDebutPeriodeSuivante = dDebutPeriode.AddMonths(1);
            }
            // To validate when never sent to payroll and entry not validated, or when leaving
            // during or before the period with state below 2.
            act._bActiviteAValider = ((act.iIdPaie == 0 && !act.bEntreeValide) || (act.dDateSortie != "" && ddateFinactivite < dDebutPeriodeSuivante && act.iEtat < 2));
            return act;
        }

        /// <summary>
        /// sauvegarde un enregistrement en base.
        /// </summary>
        /// <param name="act"> l'enregistrement.</param>
        /// <returns> l'enregistrement sauvegardé.</returns>
        public BRIDATOEnrActivite SQLSauvegardeEnregistrement(BRIDATOEnrActivite act)
        {
            // Rules checked before saving: site, employee, entry reason, contract type, job nature
            // and entry date are required; an exit date and an exit reason must be given together.
            if(act.oEtablissement == null || string.IsNullOrEmpty(act.oEtablissement.sCode))
            {
                throw new BRIDATOException("Un etablissement est obligatoire.");
            }
            if(act.oEmploye == null || act.oEmploye.idId == 0)
            {
                throw new BRIDATOException("Un employé est obligatoire.");
            }
            if(act.oMotif_esENTREE == null || string.IsNullOrEmpty(act.oMotif_esENTREE.sCode))
            {
                throw new BRIDATOException("Un motif d'entrée est obligatoire.");
            }
            if(act.oType_contrat == null || string.IsNullOrEmpty(act.oType_contrat.sCode))
            {
                throw new BRIDATOException("Un type de contrat est obligatoire.");
            }
            if(act.oNature_emploi == null || string.IsNullOrEmpty(act.oNature_emploi.sCode))
            {
                throw new BRIDATOException("Un nature d'emploi est obligatoire.");
            }
            if(string.IsNullOrEmpty(act.dDateEntree))
            {
                throw new BRIDATOException("Une date d'entrée est obligatoire.");
            }
            if(!string.IsNullOrEmpty(act.dDateSortie))
            {
                if(act.oMotif_esSORTIE == null || string.IsNullOrEmpty(act.oMotif_esSORTIE.sCode))
                {
                    throw new BRIDATOException("Une date de sortie ne peut pas être saisie sans motif de sortie associé.");
                }
            }
            if(string.IsNullOrEmpty(act.dDateSortie) && act.oMotif_esSORTIE != null && !string.IsNullOrEmpty(act.oMotif_esSORTIE.sCode))
            {
                throw new BRIDATOException("Un motif de sortie ne peut pas être saisi sans date de sortie associée.");
            }

            return this.SauvegardeEnregistrement(act);
        }

        /// <summary>
        /// créer la table temporaire de sécurité pour les activités si c'est un employé identifier.
        /// </summary>
        public void creationTableTemporaireSecurite()
        {
            BRIDATOBddiPaieCnx cnxipaie = (BRIDATOBddiPaieCnx)this.cnx;
            // IF NOT EXISTS keeps a table already made on this connection; later calls do not
            // rebuild it with new rights.
            string sCond = "CREATE TEMPORARY TABLE IF NOT EXISTS ACTIVITE_FILTREE AS " +
                "SELECT ACT_ID FROM ACTIVITE AS " + this.shema.sNomAlias + " " +
                "WHERE 1";
            // Only an identified user gets category, site and service restrictions; otherwise the
            // table holds every activity.
            if (cnxipaie.UserIdISuite > 0)
            {
                BRIDATOAttributSecuriteCategorie catSec = new BRIDATOAttributSecuriteCategorie();
                string sWhere = catSec.getWhereSecurite(this.cnx, this.shema);
                if (!string.IsNullOrEmpty(sWhere))
                {
                    sCond += " AND " + sWhere;
                }
                BRIDATOAttributSecuriteEtablissement etabSec = new BRIDATOAttributSecuriteEtablissement();
                sWhere = etabSec.getWhereSecurite(this.cnx, this.shema);
                if (!string.IsNullOrEmpty(sWhere))
                {
                    sCond += " AND " + sWhere;
                }
                BRIDATOAttributSecuriteService serviceSec = new BRIDATOAttributSecuriteService();
                sWhere = serviceSec.getWhereSecurite(this.cnx, this.shema);
                if (!string.IsNullOrEmpty(sWhere))
                {
                    sCond += " AND " + sWhere;
                }
            }
            this.ExecuteCommandSQL(sCond);

        }
        /// <summary>
        /// valide les activités.
        /// </summary>
        /// <param name="actid"> les activités.</param>
        /// <param name="bValide"> true pour valider, false pour devalider.</param>
        public void valideActivites(long[] actid, bool bValide)
        {
            string sCondition = "";

            // Matches on the bare ACT_ID column, without the ACTIVITE prefix used elsewhere.
            sCondition = this.outilSQL.construitConditionIn(actid, "ACT_ID");

            this.SQLSelectEnregistrements(sCondition);

            // Any failure while setting or saving is passed on to the caller.
            try
            {
                foreach (BRIDATOEnrActivite enr in this.enregistrements)
                {
                    enr.bLignebullValide = bValide;
                }
                this.SauvegardeEnregistrements(enregistrements);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string[] recupCaisses()
        {
            List<string> lstResult = new List<string>();

            using (ACDSQL BRIDATOReq = new ACDSQL(this.cnx))
            {
                // Returns each distinct act_caisse value from every activity, with no security
                // filter.
                string sql = "SELECT distinct(act_caisse) FROM activite;";
                if (BRIDATOReq.Exec(sql))
                {
                    while (BRIDATOReq.Suivant())
                    {
                        lstResult.Add(BRIDATOReq.Col(0));
                    }
                }
            }
            return lstResult.ToArray();
        }
    }
}
