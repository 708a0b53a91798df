/*
 * Points the inherited general-ledger retrieval at the history tables by replacing every table
 * name, alias and column expression it reads with its history-table equivalent. The constructor
 * hands the model and filter to the base constructor, then overwrites the base fields with these
 * names. The retrieval logic itself is inherited unchanged.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta
{
    public class ServiceRecuperationHistoGrandLivre : ServiceRecuperationGrandLivre
    {
        #region tables

        /// <summary>
        /// History counterparts of the analytic, entry-header and entry-line tables. They are
        /// assigned to the inherited table fields in the constructor.
        /// </summary>
        protected const string TABLE_HISTO_ANALYTIQUE = "HISTO_ANALYTIQUE";
        protected const string TABLE_HISTO_ECRITURE = "HISTO_ECRITURE";
        protected const string TABLE_HISTO_LIGNE_ECRITURE = "HISTO_LIGNE_ECRITURE";
        #endregion

        #region Alias

        /// <summary>
        /// SQL aliases for the header and line tables. Every qualified column expression below is
        /// built from one of these, so renaming an alias changes all of those expressions too.
        /// </summary>
        protected const string AS_TABLE_HISTO_ECR = "HistoEcritures";
        protected const string AS_TABLE_HISTO_LGN_ECR = "HistoLignesEcritures";

        #endregion

        /// <summary>
        /// These assignments run after the base constructor has returned, so each field ends up
        /// holding the history value set here.
        /// </summary>
        public ServiceRecuperationHistoGrandLivre(BRIDATOWebServiceCompta metier, Comptabilite.Modeles.Donnee.Compta.FiltreGrandsLivresBase filtre) : base(metier, filtre)
        {
            tableEcr = TABLE_HISTO_ECRITURE;
            tableLigneEcr = TABLE_HISTO_LIGNE_ECRITURE;
            aliasTableLigneEcr = AS_TABLE_HISTO_LGN_ECR;
            aliasTableEcr = AS_TABLE_HISTO_ECR;
            // The line table's HE_CODE column holds the code of its header entry, which ecrCode
            // reads as HistoEcritures.HE_CODE.
            leEcrCode = $"{AS_TABLE_HISTO_LGN_ECR}.HE_CODE";
            ecrJnlCode = $"{AS_TABLE_HISTO_ECR}.JNL_CODE";

            // Analytic column names are left bare, while line and header columns are prefixed with
            // their alias. The analytic table gets its own alias, "HA", and anaLeCode names the
            // line-code column.
            tableAna = TABLE_HISTO_ANALYTIQUE;
            anaCode = "HANA_CODE";
            anaDebOrg = "HANA_DEB_ORG";
            anaDebPiv = "HANA_DEB_PIV";
            anaCreOrg = "HANA_CRE_ORG";
            anaCrePiv = "HANA_CRE_PIV";
            anaLeCode = "HLE_CODE";
            anaN1 = "HANA_N1";
            anaN2 = "HANA_N2";
            anaN3 = "HANA_N3";
            anaQte = "HANA_QTE";
            anaQte2 = "HANA_QTE2";
            aliasTableAna = "HA";
            // journalCode holds the same expression as ecrJnlCode, HistoEcritures.JNL_CODE.
            journalCode = $"{AS_TABLE_HISTO_ECR}.JNL_CODE";
            ecrAnnee = $"{AS_TABLE_HISTO_ECR}.HE_ANNEE";
            ecrMois = $"{AS_TABLE_HISTO_ECR}.HE_MOIS";

            leJour = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_JOUR";
            lePiece = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_PIECE";
            leLib = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_LIB";
            leDebOrg = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_DEB_ORG";
            leCreOrg = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_CRE_ORG";
            leDebPiv = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_DEB_PIV";
            leCrePiv = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_CRE_PIV";
            leLetPartiel = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_LET_PARTIEL";
            leLet = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_LET";
            leLetP1 = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_LETP1";
            ecrMon = $"{AS_TABLE_HISTO_ECR}.HE_MON";
            leTaux = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_TAUX";
            leRegl = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_REGL";
            leQte = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_QTE";
            unCode = $"{AS_TABLE_HISTO_LGN_ECR}.UN_CODE";

            ecrGed = $"{AS_TABLE_HISTO_ECR}.HE_GED";
            leGed = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_GED";
            leFacture = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_FACTURE";
            ecrNote = $"{AS_TABLE_HISTO_ECR}.HE_NOTE";
            ecrCode = $"{AS_TABLE_HISTO_ECR}.HE_CODE";
            leCode = $"{AS_TABLE_HISTO_LGN_ECR}.HLE_CODE";
            ecrDateSai = $"{AS_TABLE_HISTO_ECR}.HE_DATE_SAI";
            leCptCode = $"{AS_TABLE_HISTO_LGN_ECR}.CPT_CODE";
        }
    }
}
