/*
 * Reuses the ledger retrieval of ServiceRecuperationGrandLivreV2 against history tables. The
 * constructor passes the service and filter to the base constructor, then overwrites every
 * inherited table name, alias and column expression with history equivalents. These assignments
 * run only after the base constructor has finished, so anything it computes from these fields sees
 * the earlier values.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.V2;

namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.V2
{
    public class ServiceRecuperationHistoGrandLivreV2 : ServiceRecuperationGrandLivreV2
    {
        protected const string TABLE_HISTO_ANALYTIQUE = "HISTO_ANALYTIQUE";
        protected const string TABLE_HISTO_ECRITURE = "HISTO_ECRITURE";
        protected const string TABLE_HISTO_LIGNE_ECRITURE = "HISTO_LIGNE_ECRITURE";

        protected const string AS_TABLE_HISTO_ECR = "HistoEcritures";
        protected const string AS_TABLE_HISTO_LGN_ECR = "HistoLignesEcritures";


        public ServiceRecuperationHistoGrandLivreV2(BRIDATOWebServiceCompta metier, FiltreGrandsLivresBaseV2 filtre) : base(metier, filtre)
        {
            // Table names are bare. The column expressions below are prefixed with the alias
            // constants; for example, leJour becomes "HistoLignesEcritures.HLE_JOUR". The aliases
            // assigned here must equal AS_TABLE_HISTO_* for those prefixes to resolve.
            tableEcr = TABLE_HISTO_ECRITURE;
            tableLigneEcr = TABLE_HISTO_LIGNE_ECRITURE;
            aliasTableLigneEcr = AS_TABLE_HISTO_LGN_ECR;
            aliasTableEcr = AS_TABLE_HISTO_ECR;

            leEcrCode = $"{AS_TABLE_HISTO_LGN_ECR}.HE_CODE";
            ecrJnlCode = $"{AS_TABLE_HISTO_ECR}.JNL_CODE";

            // Analytic columns are bare names with no alias prefix, unlike the entry columns. The
            // analytic alias is set separately, to "HA", below.
            tableAna = TABLE_HISTO_ANALYTIQUE;
            anaCode = "HANA_CODE";
            anaDebOrg = "HANA_DEB_ORG";
            anaDebPiv = "HANA_DEB_PIV";
            anaCreOrg = "HANA_CRE_ORG";
            anaCrePiv = "HANA_CRE_PIV";
            // The analytic link column is HLE_CODE, the same column name that leCode qualifies
            // with the line alias.
            anaLeCode = "HLE_CODE";
            anaN1 = "HANA_N1";
            anaN2 = "HANA_N2";
            anaN3 = "HANA_N3";
            anaQte = "HANA_QTE";
            anaQte2 = "HANA_QTE2";

            aliasTableAna = "HA";

            // journalCode receives the same expression as ecrJnlCode.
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
            // unCode and leCptCode keep the UN_CODE and CPT_CODE column names; only their table
            // qualifier changes to the history line alias.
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
