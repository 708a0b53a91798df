/*
 * Data access for DOC_LOG rows, the history entries of a document. The read methods build a WHERE
 * clause from the document id and from the mode of the current connection, run it through the
 * inherited SQLSelectEnregistrements, and return the inherited enregistrements array, which the
 * next query on the same instance overwrites. RecupererDernierLogsConnecte runs its own grouped
 * SQL and adds log objects built in memory from document fields; none of these objects is saved.
 * Ajouter and AjouterLogAccesIgedClient save a new row stamped with the current date and time.
 * Ajouter then copies that date onto the document for six log types and does not save the document
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.Log;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableDoc_log : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrDoc_log>
    {
        /// <summary>
        /// Recupere les Logs d'un document
        /// </summary>
        /// <param name="document">Document</param>
        public BRIDATOEnrDoc_log[] Recuperer(BRIDATOEnrDocument document)
        {
            if (document == null)
                throw new BRIDATOException("Le document est inexistant ou inaccessible.");

            // Client mode adds a COL_CODE condition and Utilisateur mode keeps only rows with a
            // positive WUSER_ID. Any other mode uses the DOC_ID filter alone.
            string sRequete = string.Format("DOC_ID ={0}", document.idId);

            switch (((IACDConnexionDia)cnx).Mode)
            {
                case BRIDATOEnumTypeConnexion.Client:
                    sRequete += " AND DOC_LOG.COL_CODE = " + outilSQL.Quote("");
                    break;

                case BRIDATOEnumTypeConnexion.Utilisateur:
                    sRequete += " AND DOC_LOG.WUSER_ID > 0";
                    break;
            }

            //  Tri par date et heure décroissantes
            SQLSelectEnregistrements(sRequete, "DOCLOG_DATE DESC, DOCLOG_HEURE DESC");
            // enregistrements is the inherited array that the select has just filled.
            return enregistrements;
        }


        /// <summary>
        /// Recupere le dernier Log d'un document pour un type de log
        /// </summary>
        public BRIDATOEnrDoc_log RecupererDernierLog(BRIDATOEnrDocument doc, BRIDATOEnumTypeLog typelog)
        {
            if (doc == null)
                throw new BRIDATOException("Le document est inexistant ou inaccessible.");

            // The "LIMIT 1" suffix keeps at most one row, the newest by date then time, so the
            // method returns that row or null when the document has no log of this type.
            SQLSelectEnregistrements(
                  string.Format("DOC_ID={0} AND DOCLOG_I_TYPE={1}", doc.idId, (int)typelog),
                   "DOCLOG_DATE DESC, DOCLOG_HEURE DESC",
                  "LIMIT 1"
               );

           if (premierEnregistrementExist())
                return enregistrements[0];

            return null;
        }

        /// <summary>
        /// Recupere le dernier Log de type connecte d'un document pour le collaborateur ou le webiser en cours
        /// </summary>
        public BRIDATOEnrDoc_log[] RecupererDernierLogsConnecte(BRIDATOEnrDocument[] documents)
        {
            // With no documents the method runs no query and returns an empty array. A null array
            // is not checked here and fails when Length is read.
            if (documents.Length == 0)
                return new BRIDATOEnrDoc_log[]{};

            // The parenthesis opened here is closed before the IN condition is appended, so the
            // mode conditions stay grouped with the type 19 filter.
            string sWhere = "( DOCLOG_I_TYPE = 19 ";
            IACDConnexionDia cnx = ((IACDConnexionDia)this.cnx);
            // Collaborateur and Administrateur modes match the current collaborator code,
            // Utilisateur mode matches both the current address and the web user, and Client mode
            // matches the address. Any other mode keeps every type 19 row of the listed documents.
            switch (cnx.Mode)
            {
                case BRIDATOEnumTypeConnexion.Collaborateur:
                case BRIDATOEnumTypeConnexion.Administrateur:
                    sWhere += " AND DOC_LOG.COL_CODE = " + outilSQL.Quote(cnx.collabEnCours.sCode);
                    break;
                case BRIDATOEnumTypeConnexion.Utilisateur:
                    sWhere += " AND DOC_LOG.ADR_ID = " + (cnx.adresseEnCours.idId) + " AND DOC_LOG.WUSER_ID=" + (cnx.webuserEnCours.idId);
                    break;
                case BRIDATOEnumTypeConnexion.Client:
                    sWhere += " AND DOC_LOG.ADR_ID = " + cnx.adresseEnCours.idId;
                    break;
            }
            // construitConditionIn turns the document ids into a condition on DOC_ID.
            sWhere += ") AND " + outilSQL.construitConditionIn(documents.Select(T => T.idId).ToArray(), "DOC_ID");
            List<BRIDATOEnrDoc_log> logs = new List<BRIDATOEnrDoc_log>();
            using (ACDSQL oExec = new ACDSQL(this.cnx))
            {
                // Each row's yyyyMMdd date and HHmm time are joined into a 12-digit string, parsed
                // with MySQL STR_TO_DATE, and reduced to the latest value per document. The query
                // returns at most one row per DOC_ID.
                string sSql = "SELECT DOC_ID, MAX(STR_TO_DATE(Concat(DOCLOG_DATE, DOCLOG_HEURE),'%Y%m%d%H%i')) " +
                                "FROM DOC_LOG " +
                                "WHERE " + sWhere +
                                " GROUP BY DOC_ID";
                if (oExec.Exec(sSql))
                {
                    while (oExec.Suivant())
                    {
                        // A row whose id or date cannot be converted is skipped by the empty
                        // catch, and the loop goes on with the next row.
                        try
                        {
                            BRIDATOEnrDoc_log log = new BRIDATOEnrDoc_log();
                            log.gestionEnr.bFromBDD = true;
                            log.idDoc = Convert.ToInt64(oExec.Col(0)); ;
                            log.iType = 19;
                            log.dateheure = Convert.ToDateTime(oExec.Col(1));
                            // The owner of each built entry follows the same mode mapping as the
                            // filter, using the objects held by the current connection.
                            switch (cnx.Mode)
                            {
                                case BRIDATOEnumTypeConnexion.Collaborateur:
                                case BRIDATOEnumTypeConnexion.Administrateur:
                                    log.oCollab = cnx.collabEnCours;
                                    break;
                                case BRIDATOEnumTypeConnexion.Utilisateur:
                                    log.oWebuser_isuite = cnx.webuserEnCours;
                                    log.oAdresse = cnx.adresseEnCours;
                                    break;
                                case BRIDATOEnumTypeConnexion.Client:
                                    log.oAdresse = cnx.adresseEnCours;
                                    break;
                            }
                            logs.Add(log);
                        }
                        catch { }
                    }
                }
            }
            // Every document gets a type 6 entry dated from dhDateCreat with its creator. Each
            // entry sits in its own try block, so a creation date that cannot be parsed does not
            // stop the type 2 entry below.
            foreach (var doc in documents)
            {
                {
                    try
                    {
                        BRIDATOEnrDoc_log log = new BRIDATOEnrDoc_log();
                        log.gestionEnr.bFromBDD = true;
                        log.idDoc = doc.idId;
                        log.iType = 6;
                        log.dateheure = BRIDATODate.DateChaineVersDateTime(doc.dhDateCreat, BRIDATODate.Format.YYYYMMDDHHMM);
                        log.oCollab = doc.oCollab;
                        logs.Add(log);
                    }
                    catch { }
                }
                try
                {
                    // 12 characters is 8 for yyyyMMdd plus 4 for HHmm, the formats that Ajouter
                    // writes. A document with no modification date or time gets no type 2 entry.
                    if ((doc.dDateModif + doc.hHeureModif).Length == 12)
                    {
                        BRIDATOEnrDoc_log log = new BRIDATOEnrDoc_log();
                        log.gestionEnr.bFromBDD = true;
                        log.idDoc = doc.idId;
                        log.iType = 2;
                        log.dateheure = BRIDATODate.DateChaineVersDateTime((doc.dDateModif + doc.hHeureModif), BRIDATODate.Format.YYYYMMDDHHMM);
                        log.oCollab = doc.oCollabMODIF;
                        logs.Add(log);
                    }
                }
                catch { }
            };
            // The result is not sorted: the type 19 entries come first, followed by the creation
            // and modification entries of each document in input order.
            return logs.ToArray();
        }

        /// <summary>
        /// Enregistre un nouveau log pour un document
        /// </summary>
        /// <param name="odoc">document</param>
        /// <param name="typelog">Type de log <see cref="BRIDATOEnumTypeLog"/></param>
        /// <param name="ColCode">Collaborateur</param>
        public void Ajouter(BRIDATOEnrDocument odoc, BRIDATOEnumTypeLog typelog, BRIDATOEnrCollab ColCode)
        {
            // Both the document and the collaborator are required, and a missing one throws before
            // anything is logged or saved.
            if (odoc == null)
                throw new BRIDATOException("Le document est inexistant ou inaccessible.");

            if (ColCode == null)
                throw new BRIDATOException("Collaborateur inexistant");
            long lngIdDoc = odoc.idId;
            BRIDATOLog.Log(BRIDATOEnumLogMetier.GED, BRIDATOEnumLogClasse.information, "Création du Log document de type " + typelog.ToString() + " du document " + lngIdDoc + " pour le collaborateur " + ColCode.sCode);

            BRIDATOEnrDoc_log oEnrDocLog = new BRIDATOEnrDoc_log();
            oEnrDocLog.idDoc = lngIdDoc;
            oEnrDocLog.iType = (int)typelog;
            oEnrDocLog.oCollab = ColCode;
            // The time and date use the same HHmm and yyyyMMdd text forms that
            // RecupererDernierLogsConnecte parses back.
            oEnrDocLog.hHeure = DateTime.Now.ToString("HHmm");
            oEnrDocLog.dDate = DateTime.Now.ToString("yyyyMMdd");
            // The log row is saved before the document fields change, so a failed save leaves odoc
            // untouched.
            SauvegardeEnregistrement(oEnrDocLog);
            // mise à jour de la date du dernier log uniquement pour ARCHIVE,MODIF,FAX,IMPRIME,MAIL,VALID
            switch (typelog)
            {
                // Only these six types change odoc, and only _EVE_MODIF also sets a time, which
                // the 12-character check in RecupererDernierLogsConnecte relies on. Any other type
                // only writes the log row.
                case BRIDATOEnumTypeLog._EVE_ARCHIVE:
                    odoc.dDateArchive = DateTime.Now.ToString("yyyyMMdd");
                    break;
                case BRIDATOEnumTypeLog._EVE_MODIF:
                    odoc.dDateModif = DateTime.Now.ToString("yyyyMMdd");
                    odoc.hHeureModif = DateTime.Now.ToString("HHmm");
                    break;
                case BRIDATOEnumTypeLog._EVE_IMPRIME:
                    odoc.dDateImprime = DateTime.Now.ToString("yyyyMMdd");
                    break;
                case BRIDATOEnumTypeLog._EVE_FAX:
                    odoc.dDateFax = DateTime.Now.ToString("yyyyMMdd");
                    break;
                case BRIDATOEnumTypeLog._EVE_MAIL:
                    odoc.dDateMail = DateTime.Now.ToString("yyyyMMdd");
                    break;
                case BRIDATOEnumTypeLog._EVE_VALID:
                    odoc.dDateValid = DateTime.Now.ToString("yyyyMMdd");
                    break;
            }
        }

        /// <summary>
        /// Enregistre un log pour l'acces au document à partir de l'ige client
        /// </summary>
        /// <param name="odoc">document</param>
        /// <param name="adresse">dossier</param>
        /// <param name="webuser">utilisateur web</param>
        public void AjouterLogAccesIgedClient(BRIDATOEnrDocument odoc, BRIDATOEnrAdresse adresse, BRIDATOEnrWebuser_isuite webuser = null)
        {
            // Only the document is checked. adresse must not be null, since its sCode is read for
            // the trace message.
            if (odoc == null)
                throw new BRIDATOException("Le document est inexistant ou inaccessible.");

            BRIDATOEnumTypeLog eTypelog = BRIDATOEnumTypeLog._EVE_IGED;
            long lngIdDoc = odoc.idId;
            // webuser is optional, and when it is given its email is added to the trace message.
            if (webuser == null)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.GED, BRIDATOEnumLogClasse.information, "Création du Log document de type " + eTypelog.ToString() + " du document " + lngIdDoc + " pour le dossier " + adresse.sCode);
            }
            else
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.GED, BRIDATOEnumLogClasse.information, "Création du Log document de type " + eTypelog.ToString() + " du document " + lngIdDoc + " pour le webuser " + webuser.sEmail + " du dossier " + adresse.sCode);
            }

            BRIDATOEnrDoc_log oEnrDocLog = new BRIDATOEnrDoc_log();
            oEnrDocLog.idDoc = lngIdDoc;
            oEnrDocLog.iType = (int)eTypelog;
            // The row names no collaborator; the address and the optional web user identify who
            // accessed the document.
            oEnrDocLog.oCollab = null;
            oEnrDocLog.hHeure = DateTime.Now.ToString("HHmm");
            oEnrDocLog.dDate = DateTime.Now.ToString("yyyyMMdd");
            oEnrDocLog.oAdresse = adresse;
            oEnrDocLog.oWebuser_isuite = webuser;
            SauvegardeEnregistrement(oEnrDocLog);
        }

        /// <summary>
        /// Supprime les LOG du document à partir de son Id
        /// </summary>
        /// <param name="iddoc">Id du document</param>
        public void Supprimer(long iddoc)
        {
            // All rows of the document are loaded into enregistrements first, and
            // DeleteEnregistrements then removes that set.
            SQLSelectEnregistrements("DOC_ID=" + iddoc.ToString());
            DeleteEnregistrements(enregistrements);
        }



        #region "initialisations"


        /// <summary>
        /// A call with only bddcnx binds to this public constructor, because C# overload resolution
        /// prefers the candidate that leaves no optional parameter unfilled. The internal one is
        /// chosen only when barchive is passed.
        /// </summary>
        public BRIDATOTableDoc_log(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableDoc_log(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }


        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDoc_log);
        }

        /// <summary>
        /// The name passed to getArrayTableLie must match the joined table's name. Cast throws
        /// InvalidCastException if an element is not a BRIDATOEnrCollab.
        /// </summary>
        public BRIDATOEnrCollab[] collabs //jointure
        {
            get
            {
                return getArrayTableLie("collabs").Cast<BRIDATOEnrCollab>().ToArray();
            }
        }

        public BRIDATOEnrAdresse[] adresses //jointure
        {
            get
            {
                return getArrayTableLie("adresses").Cast<BRIDATOEnrAdresse>().ToArray();
            }
        }

        

        public BRIDATOEnrWebuser_isuite[] webuser_isuites //jointure
        {
            get
            {
                return getArrayTableLie("webuser_isuites").Cast<BRIDATOEnrWebuser_isuite>().ToArray();
            }
        }


        #endregion
    }

}
