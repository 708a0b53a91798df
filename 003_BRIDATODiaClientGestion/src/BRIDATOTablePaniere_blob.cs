/*
 * Stores and reads the contents of panier documents as encrypted, compressed blobs in a table per
 * address, paniere_blob_<adrid>. On servers this table name can be qualified with a separate blob
 * database. Each blob method calls prepareblob to point the inherited table logic at the
 * per-address table and afterwards sets shema._sNomTable back to "paniere_blob", so the instance
 * keeps working for later calls. Reading tries the format written by BRIDATOCompressCrypteDocument
 * first and falls back to the older decrypt-and-unzip path. isNewCryptage picks the format that
 * setBlob writes.
 */
using System;
using System.IO;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{

    internal class BRIDATOTablePaniere_blob : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrPaniere_blob>
    {
        internal string gettable(string table)
        {
            //les serveurs mettent une base speciale de blob en parametres, le nomade jamais
            IACDConnexionDia cnx = ((IACDConnexionDia)this.cnx);
            // With DIVERS/DBLOB set to "blobs", the table "paniere_blob_42" becomes
            // "blobs.paniere_blob_42". A nomad connection, or an empty parameter, keeps the bare
            // name.
            if(!cnx.estUnNomade && !string.IsNullOrEmpty(cnx.parametres.getParam("DIVERS", "DBLOB")))
                return cnx.parametres.getParam("DIVERS", "DBLOB") + "." + table;
            return table;
        }
        internal FileInfo RecupererDocumentPaniere(long idPaniereDoc)
        {
            BRIDATOTablePaniere_doc table = new BRIDATOTablePaniere_doc(cnx);
            BRIDATOEnrPaniere_doc oDocument = table.recupDocument(idPaniereDoc);
            // If recupDocument finds nothing, the overload below returns its placeholder FileInfo
            // without reading any blob.
            return RecupererDocumentPaniere(oDocument);


        }
        internal FileInfo RecupererDocumentPaniere(BRIDATOEnrPaniere_doc document)
        {
            
            FileInfo fichierResultat = new System.IO.FileInfo("@\\");

            if (document != null)
            {
                // The file name is built from the document's file name and the base and web
                // session identifiers.
                fichierResultat = BRIDATOFile.getNomFichierGed(document.sNomFichier, this.cnx.getIdentifiantBase(), this.cnx.getIdentifiantSessionWeb());
                this.getBlob(document, fichierResultat);

            }
            return fichierResultat;
        }


        internal FileInfo getBlob(BRIDATOEnrPaniere_doc pdoc, FileInfo fichierResultat)
        {
            prepareblob(gettable(("paniere_blob_" + pdoc.idAdr.ToString())));
            byte[] tbytes;
            tbytes = this.getBlob(pdoc.idPdocblob, "PDOCBLOB_BLOB");
            // A missing or empty blob throws before any decryption is attempted.
            if (tbytes == null || tbytes.Length == 0)
            {
                throw new BRIDATOException("L'archive ne semble pas exister ou est corrompue.");
            }

            try
            {
                // Any exception from the newer format sends the bytes to a temporary file, which
                // DecrypteDezip then reads as the older format. The temporary file is deleted once
                // that call succeeds.
                BRIDATOCryptographie.BRIDATODecompressDecrypteDocument(tbytes, fichierResultat);
            }
            catch (Exception e)
            {
                FileInfo ftmp = BRIDATOFile.getFichierTemporaire();
                using (FileStream fstmp = new FileStream(ftmp.FullName,FileMode.OpenOrCreate))
                {
                    fstmp.Write(tbytes, 0, tbytes.Length);
                }
                BRIDATOFile.DecrypteDezip(ftmp, fichierResultat);
                ftmp.Delete();

            }
            // Refresh reloads the file state, so Exists and Length describe the file that was just
            // written.
            fichierResultat.Refresh();
            shema._sNomTable = "paniere_blob";
            return fichierResultat;
        }

        /// <summary>
        /// Every condition must hold: base version 554 or more, IIXVINEX at least 14.13,
        /// ACDSERVICEGED at least 3.006 and COMPTA_EXPERT at least 16.11. A missing or single-part
        /// version counts as 99 and passes. A missing GED version fails only when the OCR service
        /// is on, and ALPHA counts as 99.
        /// </summary>
        bool isNewCryptage()
        {
            double verPlus = 99;
            // Only the first two parts are used, so "14.13.2" becomes "14.13". A value with fewer
            // than two parts keeps 99.
            string[] arv=((IACDConnexionDia)cnx).parametresWeb.getParam("VERSIONS", "IIXVINEX").Split('.');
            if (arv.Length >= 2)
            {
                var svper = arv[0] + "." + arv[1];
                verPlus=BRIDATOChaine.convertToDouble(svper);
            }
            string sVerGed = ((IACDConnexionDia)cnx).parametres.getParam("VERSION", "ACDSERVICEGED");
            double verGed;
            bool bserviceOcr = ((IACDConnexionDia)(cnx)).parametres.getParamBool("GED", "SERVICE_OCR");
            if (string.IsNullOrEmpty(sVerGed))
            {
                if (bserviceOcr)
                {
                    verGed = 0.00;
                }
                else
                {
                    verGed = 99;
                }
            }
            else
            {
                if(sVerGed=="ALPHA")
                    verGed = 99;
                else
                    verGed = BRIDATOChaine.convertToDouble(sVerGed);
            }
            double verExpert = 99;
            //vestion minimal expert 16.11
            arv = ((IACDConnexionDia)cnx).parametres.getParam("VERSION", "COMPTA_EXPERT").Split('.');
            if (arv.Length >= 2)
            {
                // The third part is appended without a dot, so "16.11.5" gives the string "16.115"
                // before conversion.
                var svper = arv[0] + "." + arv[1] + (arv.Length > 2 ? arv[2] : "");
                verExpert = BRIDATOChaine.convertToDouble(svper);
            }
            return cnx.getVersionBase() >= 554 && verPlus >= 14.13 && verGed >= 3.006 && verExpert >= 16.11;
        }
        /// <summary>
        /// Always writes the BRIDATOCompressCrypteDocument format, whereas setBlob uses it only
        /// when isNewCryptage holds. getBlob reads both formats.
        /// </summary>
        internal void addBlob(BRIDATOEnrPaniere_doc pdoc, FileInfo fichierResultat)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.PANIER, BRIDATOEnumLogClasse.Debug, "Ajout du Blob " + fichierResultat.FullName + " Adr_id" + pdoc.idAdr.ToString() + " identifiant " + pdoc.idPdocblob.ToString());
            prepareblob(gettable(("paniere_blob_" + pdoc.idAdr.ToString())));
            try
            {
                // The content is compressed and encrypted in memory and inserted under the
                // document's blob id.
                this.addBlob(pdoc.idPdocblob, "PDOCBLOB_BLOB", BRIDATOCryptographie.BRIDATOCompressCrypteDocument(fichierResultat));
            }
            
            catch (Exception e)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.PANIER, BRIDATOEnumLogClasse.Debug, "Erreur lors de l'ajout du blob " + pdoc.idPdocblob.ToString());
                // The error is logged and then rethrown, and the finally block still restores the
                // table name.
                throw e;
            }
            finally
            {
                shema._sNomTable = "paniere_blob";
            }
        }
        internal void setBlob(BRIDATOEnrPaniere_doc pdoc, string sFile)
        {
            System.IO.FileInfo fichierResultat = new System.IO.FileInfo(sFile);
            BRIDATOLog.Log(BRIDATOEnumLogMetier.PANIER, BRIDATOEnumLogClasse.Debug, "Mise a jour du Blob " + fichierResultat.FullName + " Adr_id" + pdoc.idAdr.ToString() + " identifiant " + pdoc.idPdocblob.ToString());
            prepareblob(gettable(("paniere_blob_" + pdoc.idAdr.ToString())));
           
            try
            {
                // The format depends on the versions checked by isNewCryptage, and getBlob can
                // read either one.
                if (isNewCryptage())
                {
                   this.setBlob(pdoc.idPdocblob, "PDOCBLOB_BLOB", BRIDATOCryptographie.BRIDATOCompressCrypteDocument(fichierResultat));
                }
                else
                {
                   this.setFilecrypziptoblob(pdoc.idPdocblob, "PDOCBLOB_BLOB", fichierResultat);
                }
                
            }
            catch (Exception e)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.PANIER, BRIDATOEnumLogClasse.Debug, "Erreur lors de la mise a jour du blob " + pdoc.idPdocblob.ToString());
                throw e;
            }
            finally
            {
                shema._sNomTable = "paniere_blob";
            }
        }
        internal bool delBlob(BRIDATOEnrPaniere_doc pdoc)
        {
            // Both delBlob overloads point at the address's table, delete by blob id, restore the
            // table name and return true.
            prepareblob(gettable("paniere_blob_" + pdoc.idAdr.ToString()));
            this.delBlob(pdoc.idPdocblob);
            shema._sNomTable = "paniere_blob";
            return true;
        }
        internal bool delBlob(long idPaniereBlob, long adrId)
        {
            prepareblob(gettable("paniere_blob_" + adrId.ToString()));
            this.delBlob(idPaniereBlob);
            shema._sNomTable = "paniere_blob";
            return true;
        }


        #region "initialisations"

        public BRIDATOTablePaniere_blob(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTablePaniere_blob(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPaniere_blob);
        }



        #endregion
    }

}
