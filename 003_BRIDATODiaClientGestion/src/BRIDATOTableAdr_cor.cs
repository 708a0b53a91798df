/*
 * Reads links between addresses and correspondents and attaches them to the address records. Each
 * query method passes a SQL condition to SQLSelectEnregistrements, or to its variant with security
 * filtering, and then reads the rows loaded into the inherited enregistrements. Some methods
 * return those rows directly. Others pass them to affecteCorresp, which fills each address's
 * adr_corresp array with its links. The class attribute ties the security filtering to ADR_ID.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;

using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    internal class BRIDATOTableAdr_cor : BRIDATOTable<BRIDATOEnrAdr_cor> {

        #region Méthodes
        /// <summary>
        /// Recupère les correspondants liés à une adresses, avec les filtres de sécurité
        /// </summary>
        /// <param name="adrid">adresse concernée</param>
        /// <returns>tableau des correspondants (null si pas de résultat</returns>
        public BRIDATOEnrAdr_cor[] RecupererCorrespondantsAdresse( long adrid)
        {
            SQLSelectEnregistrementsAvecSecurite("ADR_COR.ADR_ID = " + adrid.ToString(), "", "");

            // No rows gives null. If rows exist but every one has idId 0, the result is an empty
            // array instead.
            if(enregistrements.Length == 0)
            {
                return null;
            }
            // Rows with idId 0 are dropped.
            return enregistrements.Where( T => T.idId != 0).ToArray();
        }

        /// <summary>
        /// Recupère tous les liens  avec les correspondants lié à des adresses
        /// </summary>
        /// <param name="adresses">tableau d'adresses</param>
        /// <returns>tableau des adresses avec les correspondants</returns>
        public BRIDATOEnrAdresse[] RecupererCorrespondantsAdresses( BRIDATOEnrAdresse[] adresses)
        {
            // Null or empty input returns null without running a query.
            if (adresses == null || adresses.Length == 0)
            {
                return null;
            }
            SQLSelectEnregistrementsAvecSecurite(outilSQL.construitConditionIn(adresses.Select(T => T.idId).ToArray(), "ADR_COR.ADR_ID")
                                                    , "", "");

            // Links are attached to the caller's address objects, and the same array is returned.
            affecteCorresp(enregistrements, adresses);
            return adresses;
        }
        /// <summary>
        /// Recupère des dossiers lié à des correspondants
        /// </summary>
        /// <returns>tableau de liens</returns>
        public BRIDATOEnrAdr_cor[] RecupererCorrespondantsAdresses(BRIDATOFiltreCorresp filtreCorresp, BRIDATODossierFiltre filtreDossier = null)
        {
            string sqlFiltre = "";
            // When filtreCorresp is null, the condition stays empty and filtreDossier is ignored,
            // even if one was given.
            if (filtreCorresp != null)
            {
                sqlFiltre = filtreCorresp.ToSqlQuery(cnx);
                if (filtreDossier != null)
                {
                    // The flag is set on the caller's filter object and stays set after the call.
                    // It is set before ToSqlQuery, so the folder condition is built with it on.
                    filtreDossier.bAvecCorresp = true;
                    string filtresqlDossier = filtreDossier.ToSqlQuery(cnx);
                    if (!string.IsNullOrEmpty(filtresqlDossier))
                        sqlFiltre += " AND " + filtresqlDossier;
                }
            }
            SQLSelectEnregistrements(sqlFiltre, "", "");
            return enregistrements;
        }
        /// <summary>
        /// Liens dossiers - correspondants répondant aux filtres de liaison, de correspondant et de
        /// dossier.
        /// </summary>
        public BRIDATOEnrAdr_cor[] RecupererCorrespondantsAdresses(BRIDATOFiltreAdrCor filtre, BRIDATOFiltreCorresp filtreCorresp = null, BRIDATODossierFiltre dossierFiltre = null)
        {
            // filtre must not be null, since its condition is read without a check. Because
            // filtreCorresp.ToSqlQuery starts with "1", appending it after " AND " still gives
            // valid SQL.
            string sqlFiltre = filtre.getConditionSQL(cnx);
            if (filtreCorresp != null)
                sqlFiltre += " AND " + filtreCorresp.ToSqlQuery(cnx);
            if (dossierFiltre != null)
            {
                dossierFiltre.bAvecCorresp = true;
                string filtresqlDossier = dossierFiltre.ToSqlQuery(cnx);
                if (!string.IsNullOrEmpty(filtresqlDossier))
                    sqlFiltre += " AND " + filtresqlDossier;
            }
            SQLSelectEnregistrements(sqlFiltre, "", "");
            return enregistrements;
        }

        /// <summary>
        /// Recupère les adresses correspondant à un filtre, avec leurs liens vers les correspondants
        /// </summary>
        /// <param name="filtre">filtre sur les dossiers</param>
        /// <returns>tableau des adresses avec les correspondants</returns>
        public BRIDATOEnrAdresse[] getDossiers(BRIDATODossierFiltre filtre, bool bavecSecurite = true)
        {
            string slimit = "";
            // A limit of 0 or less fetches every row. A limit of 50 gives "LIMIT  0 , 50".
            if (filtre.limit > 0)
            {
                slimit = "LIMIT  0 , " + filtre.limit.ToString();
            }
            string sorder = "";
            if (!string.IsNullOrEmpty(filtre.sRecherche))
            {
                // Rows are sorted by where the search text first appears, and rows where it does
                // not appear get 9999 and go last. Ties are broken by ADR_CODE. The presence test
                // uses the fields joined with spaces, but the position used for sorting comes from
                // the fields joined without spaces. With "DUP", ADR_CODE "A1" and ADR_NOM
                // "DUPONT", the match sorts at position 3 of "A1DUPONT...".
                sorder = "if(position(" + outilSQL.Quote( filtre.sRecherche) + " in concat(ADR_CODE," + outilSQL.Quote( " ") + ",ADR_NOM," + outilSQL.Quote( " ") + ",ADR_VILLE," + outilSQL.Quote( " ") + ",COR_NOM," + outilSQL.Quote( " ") + ",COR_PRENOM)) = 0,9999,position(" + outilSQL.Quote( filtre.sRecherche) + " in concat(ADR_CODE,ADR_NOM,ADR_VILLE,COR_NOM,COR_PRENOM))), ADR_CODE";
            }
            // Passing bavecSecurite as false runs the same query with no security filtering.
            if (bavecSecurite)
                SQLSelectEnregistrementsAvecSecurite(filtre.ToSqlQuery(cnx), sorder, slimit);
            else
                SQLSelectEnregistrements(filtre.ToSqlQuery(cnx), sorder, slimit);

            // With no address array given, affecteCorresp groups the links under the addresses
            // they point to. The method then returns the array read from the "adresses" linked
            // table.
            affecteCorresp(enregistrements);
            return adresses;
        }

        /// <summary>
        /// Only addresses whose adr_corresp is still null are filled, so a list already set is
        /// never replaced. Links with idId 0 are left out. Each link is matched to an address by
        /// comparing oAdresse.idId, and Distinct removes repeated oAdresse objects by their
        /// equality.
        /// </summary>
        private static void affecteCorresp(BRIDATOEnrAdr_cor[] adrcor, BRIDATOEnrAdresse[] adresses = null)
        {
            if(adresses == null)
                adresses = adrcor.Select(T => T.oAdresse).Distinct().ToArray();
            foreach (BRIDATOEnrAdresse adresse in adresses)
                if( adresse.adr_corresp == null)
                    adresse.adr_corresp = adrcor.Where(T => T.oAdresse.idId == adresse.idId && T.idId != 0).ToArray() ;
        }

        /// <summary>
        /// Recupère toutes les adresses liées à une correspondant
        /// </summary>
        /// <param name="enr">correspondant concerné</param>
        /// <returns>tableau d'adresses</returns>
        public BRIDATOEnrAdresse[] recupDossierCorresp(BRIDATOEnrCorresp enr)
        {
            // Unlike most queries in this class, this one has no security filtering. Several links
            // to the same address give one entry, and no links give an empty array.
            SQLSelectEnregistrements("ADR_COR.COR_ID =" + enr.idId.ToString(), "", "");
            return enregistrements.Select(T => T.oAdresse).Distinct().ToArray();
        }
        #endregion
        #region Constructeurs
        public BRIDATOTableAdr_cor(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableAdr_cor(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        #endregion
        #region Accesseurs
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrAdr_cor);
        }
        /// <summary>
        /// The linked table is looked up by name and each element is cast, so an element of another
        /// type throws InvalidCastException.
        /// </summary>
        public BRIDATOEnrAdresse[] adresses
        {
            get
            {
                return getArrayTableLie("adresses").Cast<BRIDATOEnrAdresse>().ToArray();
            }
        }
        public BRIDATOEnrCorresp[] corresps
        {
            get
            {
                return getArrayTableLie("corresps").Cast<BRIDATOEnrCorresp>().ToArray();
            }
        }
        public BRIDATOEnrFonction[] fonctions
        {
            get
            {
                return getArrayTableLie("fonctions").Cast<BRIDATOEnrFonction>().ToArray();
            }
        }
        #endregion
    }
}
