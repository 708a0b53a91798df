/*
 * Manages the documents of a dossier in the PANIERE_DOC table: secured reads, adding a file,
 * saving, deleting, reserving, releasing and moving documents to another dossier. File content
 * lives in BRIDATOTablePaniere_blob, so adding, moving and deleting touch both the record and its
 * blob, which are linked by idPdocblob and idAdr. Reads call SQLSelectEnregistrementsAvecSecurite,
 * which fills the inherited enregistrements array that the next lines read, and affecteTraitement
 * adds a readable processing text to each result. When the PANIERE BACKUP setting applies, a copy
 * of the file is also archived through BRIDATOTableDoc_backup.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Log;
using BRIDATO.TalvoDor;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace BRIDATO.DiaClient.Gestion
{

    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Adresse, "ADR_ID")]
    [BRIDATOAttributSecuriteTypeiDepot]
    internal class BRIDATOTablePaniere_doc : BRIDATOTable<BRIDATOEnrPaniere_doc>
    {


        #region Methodes

        /// <summary>
        /// Récupere un document par son l'identifant.
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrPaniere_doc recupDocument(long pDocId)
        {
            // Filters on PDOC_ID equal to the given id, and the matching row is placed in
            // enregistrements, which the next lines read.
            SQLSelectEnregistrementsAvecSecurite(outilSQL.construitConditionEgal(pDocId, "PDOC_ID"));
            // A missing row throws instead of returning null, so callers such as supprimeDocument
            // and libereDocument never get null back.
            if (premierEnregistrementExist())
                return enregistrements.Select(T => affecteTraitement(T)).ToArray()[0];
            else
                throw new BRIDATOException("Le document " + pDocId.ToString() + " n'existe pas ou est inaccessible.");
            

        }



        /// <summary>
        /// Récupere les documents en fonction d'un filtre.
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public BRIDATOEnrPaniere_doc[] recupDocuments(BRIDATOFiltrePaniere_doc filtre)
        {
            // Newest deposits come first: sorted by deposit date, then by time, both descending,
            // with the file name breaking ties.
            SQLSelectEnregistrementsAvecSecurite(filtre.getConditionSQL(cnx),
                "PDOC_DATE_DEPOT DESC, " +
                "PDOC_HEURE_DEPOT DESC, " +
                "PDOC_NOM_FICHIER");
            // Every returned record passes through affecteTraitement, so its traitement text is
            // already filled in.
            return enregistrements.Select(T => affecteTraitement(T)).ToArray();
        }



        /// <summary>
        /// Ajoute un document à un dossier depuis un fichier.
        /// </summary>
        /// <param name="pdoc">Enregistrement du document qui sera ajouté à la base de donnée. Les champs ADR_ID, PTYPE_IDEPOT et PDOC_CODE_LIEU_DESTINE doivent être complétés.</param>
        /// <param name="sFile">Chemin du fichier à déposer à la destination.</param>
        /// <returns></returns>
        public BRIDATOEnrPaniere_doc ajouteDocument(BRIDATOEnrPaniere_doc pdoc, string sFile, string sFileBackup = "")
        {
            // An empty name is allowed here because it is filled from the file below; a given name
            // is rejected when valideNomFichier returns a string of a different length.
            if (!string.IsNullOrEmpty(pdoc.sNomFichier) && BRIDATOFile.valideNomFichier(pdoc.sNomFichier).Length != pdoc.sNomFichier.Length)
                throw new BRIDATOException("Le nom de votre fichier n'est pas valide, il ne doit pas contenir de caractères spéciaux ( \\ / : * ? \"\" < > | )");

            BRIDATOLog.Log(BRIDATOEnumLogMetier.Technique, BRIDATOEnumLogClasse.TECHNI, "Stockage du fichier " + sFile);

            FileInfo fi = new FileInfo(sFile);
            if (fi == null || !fi.Exists)
                throw new BRIDATOException("Le fichier " + sFile + " n'existe pas ou est inaccessible.");
            // The name already in pdoc wins, and the file's own name is used only when the caller
            // left the name empty.
            if (string.IsNullOrEmpty(pdoc.sNomFichier))
                pdoc.sNomFichier = fi.Name;

            FileInfo fortraitement;
            // fortraitement is the file archived by the backup step further down: the separate
            // backup file when one is given, otherwise the file being stored.
            if (!String.IsNullOrEmpty(sFileBackup))
            {
                fortraitement = new FileInfo(sFileBackup);
                if (fortraitement == null || !fortraitement.Exists)
                    throw new BRIDATOException("Le fichier " + sFileBackup + " n'existe pas ou est inaccessible.");
            }
            else
            {
                fortraitement = fi;
            }


            // These checks run before the try block, so their exceptions reach the caller as they
            // are, without the wrapping applied further down.
            if (pdoc.idAdr == 0)
                throw new BRIDATOException("Un dossier (adr_id) est obligatoire.");


            // The dossier record is kept because the backup step later needs its oSociete and
            // sCode.
            BRIDATOEnrAdresse dossier = new BRIDATOTableAdresse(cnx).getDossier(pdoc.idAdr, true);
            if (dossier == null)
                throw new BRIDATOException("Dossier " + pdoc.idAdr.ToString() + " introuvable ou inaccessible pour l'utilisateur courant.");

            // With no deposit type given, the default type is used, and its extension list and
            // size limit drive the two checks below.
            if (pdoc.oType_idepot == null)
            {
                BRIDATOTableType_idepot table = new BRIDATOTableType_idepot(cnx);
                pdoc.oType_idepot = table.RecupererTypeiDepotParDefaut();
            }

            // sExtensions is a ";"-separated list, and when that list is empty the extension check
            // is skipped.
            string[] exts = pdoc.oType_idepot.sExtensions.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            if (exts.Length > 0)
            {

                // Example: "Scan.JPG" gives pos 4 and ext "*.jpg", which must match an entry such
                // as those in "*.pdf;*.jpg", compared in lowercase. A name without a dot gives "",
                // which never matches because empty entries were removed.
                int pos = pdoc.sNomFichier.LastIndexOf('.');
                string ext = pos == -1 ? "" : "*" + pdoc.sNomFichier.Substring(pos).ToLower();

                exts = exts.Select(T => T.ToLower()).ToArray();
                if (!exts.Contains(ext))
                    throw new BRIDATOException("Le format d'extension du document que vous tentez d'ajouter n'est pas autorisé pour le type " + pdoc.oType_idepot.sLibelle);
            }
            // The size comes from the original file, before any image-to-PDF conversion, and a
            // maximum of 0 or less means no size limit.
            pdoc.iTaille = (int)fi.Length;
            if (pdoc.oType_idepot.iTailledocmax > 0 && pdoc.iTaille > pdoc.oType_idepot.iTailledocmax)
                throw new BRIDATOException("La taille du document que vous tentez d'ajouter est supérieure à la taille autorisée pour le type " + pdoc.oType_idepot.sLibelle);

            if (pdoc.idId == 0)
            {
                // Ids are reserved only when not already set, and a counter returning 0 is treated
                // as a failed reservation.
                pdoc.idId = getAzUUID("PANIERE_DOC", 1);
                if (pdoc.idId == 0)
                    throw new BRIDATOException("Erreur lors de la reservation du compteur PANIERE_DOC");
            }
            if (pdoc.idPdocblob == 0)
            {

                // Blob ids are numbered per dossier: for idAdr 42 the counter name is
                // "PANIERE_BLOB_42".
                pdoc.idPdocblob = getAzUUID("PANIERE_BLOB_" + pdoc.idAdr.ToString(), 1);
                if (pdoc.idPdocblob == 0)
                    throw new BRIDATOException("Erreur lors de la reservation du compteur PANIERE_BLOB");
            }
            if (string.IsNullOrEmpty(pdoc.dDateDepot))
            {
                pdoc.dDateDepot = DateTime.Now.DateTimeVersDateChaine();
            }


            if (string.IsNullOrEmpty(pdoc.hHeureDepot))
            {
                // The deposit time holds hours and minutes only, so 14:05 gives "1405".
                pdoc.hHeureDepot = DateTime.Now.ToString("HHmm");
            }

            // Checker pour trouver si il s'agit d'un fichier image
            // si image, convertir en pdf avant intégration
            IACDConnexionDia cnxe = (IACDConnexionDia)cnx;
            bool bisValide = false;
            // The conversion runs only when the PANIERE CONVERT_IMAGE parameter is on and isImage
            // recognises the file.
            if (cnxe.parametres.getParamBool("PANIERE", "CONVERT_IMAGE"))
            {
                FileInfo fiFile = new FileInfo(sFile);
                if (fiFile.isImage())
                {
                    BRIDATOEzTWAIN et = new BRIDATOEzTWAIN();
                    // The PDF goes to the temporary folder under the source file's base name with
                    // a .pdf extension, and an older file with that name is deleted first.
                    FileInfo fo = new FileInfo((BRIDATOFile.getRepertoireTemporaire()?.ToString() + "\\" + Path.GetFileNameWithoutExtension(fi.FullName) + ".pdf"));
                    if (fo.Exists) fo.Delete();
                    BRIDATOEzTWAIN.ConversionResult cr = et.Convert(fiFile, fo, 100, BRIDATOEzTWAIN.ConversionType.MULTIPAGE_PDF);
                    if (cr != BRIDATOEzTWAIN.ConversionResult.Success)
                    {
                        BRIDATOLog.Log(BRIDATOChaine.getEnumDescription(cr));
                        throw new BRIDATOException("Erreur lors de la conversion de l'image en PDF");
                    }
                    // Marks that fi now points to a temporary file, which is deleted once it has
                    // been stored.
                    bisValide = true;
                    fi = fo;
                    pdoc.sNomFichier = fi.Name; // renommage du fichier en conséquence en plus comme ça pour celui qui voudra le récupérer il aura un .pdf et pas .jpg


                }
            }
            PribeVia talvoDor = new PribeVia();
            // The check runs on fi, so after a conversion it examines the generated PDF.
            pdoc.iFacturex = talvoDor.isFactureX(fi) ? 1 : 0;
            if (string.IsNullOrEmpty(pdoc.sNomFichier))
            {
                pdoc.sNomFichier = fi.Name;
            }
            BRIDATOTablePaniere_blob tbBlob = new BRIDATOTablePaniere_blob(cnx);
            // Any exception inside this block, including the BRIDATOException thrown here, is
            // rethrown wrapped with a "création du document" message.
            try
            {

                // The content is stored before the record is saved, so the blob already exists
                // when the PANIERE_DOC row is written.
                tbBlob.addBlob(pdoc, fi);


                // suppression du .pdf h converti si besoin
                if (bisValide)
                    fi.Delete();

                SauvegardeEnregistrement(pdoc);
                if (pdoc.idId == 0)
                    throw new BRIDATOException("Erreur lors de la sauvegarde de l'enregistrement Paniere_Doc");

                // The backup runs only from base version 515 up, when the PANIERE BACKUP parameter
                // is on for the dossier's company, when the document has no backup yet and when
                // the connection is not estUnNomade.
                if (cnxe.getVersionBase() >= 515)
                {
                    if (cnxe.parametres.getParamSocieteBool("PANIERE", "BACKUP", dossier.oSociete) && pdoc.idDocback == 0 && !cnxe.estUnNomade)
                    {
                        BRIDATOTableDoc_backup tbback = new BRIDATOTableDoc_backup(this.cnx);
                        // epure is called before each new archive is added.
                        tbback.epure();
                        BRIDATOEnrDoc_backup docback = new BRIDATOEnrDoc_backup();
                        docback.idAdr = pdoc.idAdr;
                        docback.sAdrCode = dossier.sCode;
                        docback.sNom = fortraitement.Name;
                        docback.idTepot = pdoc.oType_idepot.idId;
                        // Each later line overwrites the earlier one, so the depositor stored is
                        // the web user if present, else the address, else the collaborator.
                        if (cnxe.collabEnCours != null) docback.sDepositaire = cnxe.collabEnCours.getLibelle(true);
                        if (cnxe.adresseEnCours != null) docback.sDepositaire = cnxe.adresseEnCours.getLibelle();
                        if (cnxe.webuserEnCours != null) docback.sDepositaire = cnxe.webuserEnCours.GetLibelle();
                        docback.dDateDepot = pdoc.dDateDepot;
                        tbback.ajouteArchive(docback, fortraitement);
                        // The record is saved a second time to store its link to the new backup
                        // entry.
                        pdoc.idDocback = docback.idId;
                        SauvegardeEnregistrement(pdoc);
                        BRIDATOLog.Log(BRIDATOEnumLogMetier.Technique, BRIDATOEnumLogClasse.TECHNI, "Backup du fichier " + sFile + " réussi. Id : " + pdoc.idId.ToString());
                    }
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.Technique, BRIDATOEnumLogClasse.TECHNI, "Stockage du fichier " + sFile + " réussi. Id : " + pdoc.idId.ToString());
                return pdoc;
            }
            catch (Exception e)
            {
                throw new BRIDATOException("Erreur lors de la création du document.\r\n" + e.Message);
            }
        }



        /// <summary>
        /// Met à jour la table de BDD avec l'enregistrement passé en parametre.
        /// </summary>
        /// <param name="pdoc">L'enregistrement à mettre à jour.</param>
        /// <returns></returns>
        public BRIDATOEnrPaniere_doc SauvegardeDocument(BRIDATOEnrPaniere_doc pdoc)
        {
            // Applies the same name rule as ajouteDocument, but an empty name gets no special
            // treatment here.
            if (BRIDATOFile.valideNomFichier(pdoc.sNomFichier).Length != pdoc.sNomFichier.Length)
                throw new BRIDATOException("Le nom de votre fichier n'est pas valide, il ne doit pas contenir de caractères spéciaux ( \\ / : * ? \"\" < > | )");

            return SauvegardeEnregistrement(pdoc);
        }



        /// <summary>
        /// Supprime de la BDD le document selon son identifiant
        /// </summary>
        /// <param name="pDocId">Identifiant Paniere_doc</param>
        /// <returns></returns>
        public bool supprimeDocument(long pDocId)
        {
            // Blob and talravex data are deleted before the record. recupDocument throws if the
            // document is not accessible.
            BRIDATOEnrPaniere_doc doc = recupDocument(pDocId);
            if (doc != null)
            {
                BRIDATOTablePaniere_blob tbblob = new BRIDATOTablePaniere_blob(cnx);
                tbblob.delBlob(doc);
                BRIDATOTablePaniere_talravex tbTalravex = new BRIDATOTablePaniere_talravex(cnx);
                tbTalravex.delBlob(doc);
                return DeleteEnregistrement(doc);
            }
            return false;


        }


        /// <summary>
        /// A document counts as reserved when its processing date or its connection date-time is
        /// set. With bAvecPriseEnCompte on a collaborator connection, this also records the
        /// collaborator and the processing date and time, which affecteTraitement later turns into
        /// the "Pris en compte" text.
        /// </summary>
        public bool reserveDocument(BRIDATOEnrPaniere_doc pdoc, bool bAvecPriseEnCompte = false)
        {
            if (!string.IsNullOrEmpty(pdoc.dDateTraitement) || !string.IsNullOrEmpty(pdoc.dhDateHeureCnx))
                throw new BRIDATOException("Le document est déja réservé");
            IACDConnexionDia cnxe = (IACDConnexionDia)cnx;

            // Stored as the date string followed directly by the hour string.
            pdoc.dhDateHeureCnx = DateTime.Now.DateTimeVersDateChaine() + BRIDATOHeure.DateTimeToHeure(DateTime.Now);
            pdoc.idAdrCnx = cnxe.adresseEnCours.idId;
            if (cnxe.webuserEnCours != null)
                pdoc.idWuserCnx = cnxe.webuserEnCours.idId;
            if (cnxe.estUnCollaborateur && bAvecPriseEnCompte)
            {
                pdoc.sColTraitement = cnxe.collabEnCours.sCode;
                pdoc.dDateTraitement = DateTime.Now.DateTimeVersDateChaine();
                pdoc.hHeureTraitement = BRIDATOHeure.DateTimeToHeure(DateTime.Now);
            }
            SauvegardeEnregistrement(pdoc);
            return true;
        }
        /// <summary>
        /// The release rules depend on the caller: a collaborator clears both the connection
        /// reservation and the processing fields, while other users may clear only the connection
        /// reservation and are refused once processing has been recorded.
        /// </summary>
        public bool libereDocument(long pDocId)
        {
            BRIDATOEnrPaniere_doc pdoc = recupDocument(pDocId);
            if (((IACDConnexionDia)cnx).estUnCollaborateur)
            {
                if (string.IsNullOrEmpty(pdoc.dDateTraitement) && string.IsNullOrEmpty(pdoc.dhDateHeureCnx))
                    throw new BRIDATOException("Le document n'est pas réservé");
                pdoc.dhDateHeureCnx = "";
                pdoc.sColCnx = "";
                pdoc.idAdrCnx = 0;
                pdoc.idWuserCnx = 0;
                pdoc.dDateTraitement = "";
                pdoc.hHeureTraitement = "";
                pdoc.sColTraitement = "";
            }
            else
            {
                if (!String.IsNullOrEmpty(pdoc.dDateTraitement))
                    throw new BRIDATOException("Il est impossible de liberer ce document.");
                if (string.IsNullOrEmpty(pdoc.dhDateHeureCnx))
                    throw new BRIDATOException("Le document n'est pas réservé");
                pdoc.dhDateHeureCnx = "";
                pdoc.sColCnx = "";
                pdoc.idAdrCnx = 0;
                pdoc.idWuserCnx = 0;
            }

            SauvegardeEnregistrement(pdoc);
            return true;
        }

        /// <summary>
        /// For each document: read the current blob into a file, reserve a new blob id on the
        /// target dossier's counter, store the content there, save the record, and only then delete
        /// the old blob. Because the old blob is deleted last, a failure earlier in the loop leaves
        /// it in place. The records are changed in place, and the same array is returned.
        /// </summary>
        public BRIDATOEnrPaniere_doc[] DeplacerDocumentsVersDossier(BRIDATOEnrPaniere_doc[] documents, BRIDATOEnrAdresse adresse)
        {

            foreach (BRIDATOEnrPaniere_doc pdoc in documents)
            {
                BRIDATOTablePaniere_blob tb = new BRIDATOTablePaniere_blob(cnx);


                FileInfo fitemp = tb.RecupererDocumentPaniere(pdoc);

                // The old ids are kept because delBlob needs them after pdoc has been pointed at
                // the new dossier.
                long oldPdocblobId = pdoc.idPdocblob;

                pdoc.idPdocblob = getAzUUID("PANIERE_BLOB_" + adresse.idId.ToString(), 1);
                if (pdoc.idPdocblob == 0)
                    throw new BRIDATOException("Erreur lors de la reservation du compteur PANIERE_BLOB");

                long oldAdrId = pdoc.idAdr;
                pdoc.idAdr = adresse.idId;

                tb.addBlob(pdoc, fitemp);
                // Saving goes through SauvegardeDocument, so the file-name check applies during a
                // move as well.
                SauvegardeDocument(pdoc);
                tb.delBlob(oldPdocblobId, oldAdrId);
                IACDConnexionDia cnxe = (IACDConnexionDia)cnx;
                if (cnxe.getVersionBase() >= 515)
                {
                    // Only an existing backup entry (idDocback > 0) is moved, and none is created;
                    // the parameter is read for the target dossier's company.
                    if (cnxe.parametres.getParamSocieteBool("PANIERE", "BACKUP", adresse.oSociete) && pdoc.idDocback > 0 && !cnxe.estUnNomade)
                    {
                        BRIDATOTableDoc_backup tbback = new BRIDATOTableDoc_backup(this.cnx);

                        BRIDATOEnrDoc_backup docback = tbback.recupDocument(pdoc.idDocback);
                        docback.idAdr = adresse.idId;
                        docback.sAdrCode = adresse.sCode;
                        tbback.SauvegardeEnregistrement(docback);

                        BRIDATOLog.Log(BRIDATOEnumLogMetier.Technique, BRIDATOEnumLogClasse.TECHNI, "Changement de dossier pour le Backup du fichier " + docback.sNom + " réussi. Id : " + pdoc.idId.ToString());
                    }
                }
            }
            return documents;
        }


        /// <summary>
        /// Fills the text only when the processing date and hour are both valid and a collaborator
        /// code is set; "00" is appended before DateChaineVersDateTime parses the combined string.
        /// The collaborator code is added only for collaborator connections.
        /// </summary>
        public BRIDATOEnrPaniere_doc affecteTraitement(BRIDATOEnrPaniere_doc document)
        {
            if (BRIDATODate.DateValide(document.dDateTraitement) && BRIDATOHeure.HeureValide(document.hHeureTraitement)
                && document.sColTraitement != "")
            {
                DateTime dt = (document.dDateTraitement + document.hHeureTraitement + "00").DateChaineVersDateTime();
                document.traitement = "Pris en compte le " + dt.ToShortDateString() + " à " + dt.ToShortTimeString();
                if (((IACDConnexionDia)cnx).estUnCollaborateur)
                {
                    document.traitement += " par " + document.sColTraitement;
                }
            }
            return document;
        }
        #endregion

        #region Accesseurs



        public BRIDATOEnrType_idepot[] type_idepots
        {
            // Reads the linked table registered as "type_idepots" and casts each entry to
            // BRIDATOEnrType_idepot.
            get { return getArrayTableLie("type_idepots").Cast<BRIDATOEnrType_idepot>().ToArray(); }
        }





        /// <summary>
        /// Compte le nombre de document associé à un adr_id sans tenir compte de la sécurité
        /// </summary>
        /// <param name="adrid"></param>
        /// <returns></returns>
        public int countDoc(long adrid)
        {
            // Counts by ADR_ID alone, using a plain count rather than the secured select.
            return SQLCompte("ADR_ID" + "=" + adrid.ToString());
        }

        public Dictionary<BRIDATOEnrType_idepot, int> recupNbDocuments(BRIDATOFiltrePaniere_doc filtre)
        {
            // Counts the documents matching the filter by deposit type and drops those without
            // one: 3 documents of type A, 1 of type B and 2 with no type give {A: 3, B: 1}.
            return recupDocuments(filtre)
                .GroupBy(T => T.oType_idepot)
                .Where(T => T.Key != null)
                .ToDictionary(T => T.Key, T => T.ToArray().Length);
        }

        #endregion

        #region constructeurs

        /// <summary>
        /// With one argument, C# chooses this public constructor over the internal one with the
        /// optional parameter; archive is true only when it is passed explicitly.
        /// </summary>
        public BRIDATOTablePaniere_doc(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTablePaniere_doc(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Gives the base table the record type it builds for each row.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPaniere_doc);
        }

        #endregion
    }




}
