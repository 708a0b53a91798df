/*
 * Reads, writes and deletes document contents for address-linked document entries. The contents
 * live either in a per-address table (docblob_ followed by the address id, optionally inside the
 * DBLOB database) or in an external store. The Ged methods first read the entry's localisation
 * code. An empty code sends the work to the database blob helpers; otherwise the code is looked up
 * with BRIDATOTableLocalisation and BRIDATOMoteurStockageGed does the work. Blob operations point
 * the shared schema name at the per-address table and reset it to docblob afterwards, so calls on
 * one instance must not overlap.
 */
using BRIDATO;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.IO;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableDocblob : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrDocblob>
    {

        public BRIDATOTableDocblob(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        internal BRIDATOTableDocblob(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx,barchive)  { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDocblob);
        }

        /// <summary>
        /// Retourne la fonction du nom de la table dans la base spécial DBLOB.
        /// De plus, ne retourne le nom que si la bases dblob a été initialisé et que cnx n'est pas une connexion nomade.
        /// </summary>
        /// <param name="table">Table à retourner en prenant la bases DBLOB si valide</param>
        /// <returns></returns>
        internal string gettable(string table)
        {
            // Only a Dia connection can carry the DBLOB parameter; any other connection gets the
            // bare name back.
            if ((object)cnx is IACDConnexionDia)
            {
                IACDConnexionDia cnxD = (IACDConnexionDia)cnx;
                // Nomad connections and an empty DBLOB value both keep the bare name. For example,
                // DBLOB set to blobs turns docblob_42 into blobs.docblob_42.
                if (!cnxD.estUnNomade && !string.IsNullOrEmpty(cnxD.parametres.getParam("DIVERS","DBLOB")))
                {
                    return cnxD.parametres.getParam("DIVERS", "DBLOB")+"."+table;
                }
            }
            return table;
        }

        struct StrDelocMysql
        {
            string sServeur, sBase, sUser, sPass;
        }

        // --------------------------------------------------
        //
        // METHODES SUR LES BLOBS SANS GESTION DE GED
        //
        // Ne pas utiliser directement.
        // Utilisé par les fonctions de gestion d'IGed 
        // en cas d'absence de délocalisation
        //
        // -------------------------------------------------

        internal FileInfo getBlob(
            BRIDATOEnrDoc_arbo_adr daa, 
            FileInfo fichierResultat, 
            bool decrypte = true)
        {
            // Each address has its own table, so idAdr selects the table and idDocblob the row
            // inside it.
            prepareblob(gettable("docblob_" + daa.idAdr.ToString()));
            // With decrypte the content is read through getBlobToFileDecrypDezip; without it,
            // through getBlobToFile. Either way it lands in fichierResultat, which is also
            // returned.
            if (decrypte)
            {
                getBlobToFileDecrypDezip(daa.idDocblob, "DOCBLOB_BLOB", fichierResultat);
            }
            else
            {
                getBlobToFile(daa.idDocblob, "DOCBLOB_BLOB", fichierResultat);
            }
            // Puts the schema name back to docblob once the per-address operation is done.
            this.shema._sNomTable = "docblob";
            return fichierResultat;
        }

        internal void addBlob(
            BRIDATOEnrDoc_arbo_adr daa, 
            FileInfo fichierResultat, 
            bool crypte = true)
        {
            // Logs the file path, address id and blob id at TECH_DEBUG level before writing.
            BRIDATOLog.Log(BRIDATOEnumLogMetier.TECH_DEBUG, BRIDATOEnumLogClasse.ACDTABLE, "Ajout du Blob " + fichierResultat.FullName + " Adr_id" + daa.idAdr.ToString() + " identifiant " + daa.idDocblob);

            prepareblob(gettable("docblob_" + daa.idAdr.ToString()));
            if (crypte)
            {
                addFilecrypziptoblob(daa.idDocblob, "DOCBLOB_BLOB", fichierResultat);
            }
            else
            {
                addBlob(daa.idDocblob, "DOCBLOB_BLOB", fichierResultat);
            }
            this.shema._sNomTable = "docblob";
        }

        internal void setBlob(
            BRIDATOEnrDoc_arbo_adr daa, 
            FileInfo fichierResultat, 
            bool crypte = true)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.TECH_DEBUG, BRIDATOEnumLogClasse.ACDTABLE, "Mis à jour du Blob " + fichierResultat.FullName + " Adr_id" + daa.idAdr.ToString() + " identifiant " + daa.idDocblob);

            prepareblob(gettable("docblob_" + daa.idAdr.ToString()));
            if (crypte)
            {
                setFilecrypziptoblob(daa.idDocblob, "DOCBLOB_BLOB", fichierResultat);
            }
            else
            {
                setBlob(daa.idDocblob, "DOCBLOB_BLOB", fichierResultat);
            }
            this.shema._sNomTable = "docblob";
        }

        /// <summary>
        /// Removes the entry's row from its address table.
        /// </summary>
        internal bool delBlob(BRIDATOEnrDoc_arbo_adr daa)
        { 
            BRIDATOLog.Log(BRIDATOEnumLogMetier.TECH_DEBUG, BRIDATOEnumLogClasse.ACDTABLE, "Suppresion du Blob Adr_id" + daa.idAdr.ToString() + " identifiant " + daa.idDocblob);

            prepareblob(gettable("docblob_" + daa.idAdr.ToString()));
            delBlob(daa.idDocblob);
            this.shema._sNomTable = "docblob";

            // The result does not depend on the deletion: callers get true unless an exception is
            // thrown.
            return true;
        }

        /// <summary>
        /// Same deletion as the entry overload, for callers that hold only the two ids.
        /// </summary>
        internal bool delBlob(long idDocBlob,long adrId)
        {
            prepareblob(gettable("docblob_"+adrId.ToString()));
            delBlob(idDocBlob);
            this.shema._sNomTable="docblob";

            return true;
        }
        // --------------------------------------------------
        //
        // METHODES SUR LES BLOBS AVEC GESTION GED (Delocalisation)
        //
        // Utilisé à la place des fonctions précédentes
        // -------------------------------------------------

        public FileInfo getDocumentGed(
            BRIDATOEnrDoc_arbo_adr daa, 
            FileInfo fichierResultat,
            bool decrypte = true)
        {
            prepareblob(gettable("docblob_" + daa.idAdr.ToString()));
            // The code is read from the entry's row in the per-address table. The name is reset
            // straight after, and the getBlob fallback prepares the table again itself.
            string sCodeDel = getCodeDeloc(daa.idDocblob, "DOCBLOB_BLOB");
            this.shema._sNomTable="docblob";
            if (string.IsNullOrEmpty(sCodeDel))
            {
                return getBlob(daa, fichierResultat,decrypte);
            }
            BRIDATOTableLocalisation tblLoc = new BRIDATOTableLocalisation(cnx);
            BRIDATOEnrLocalisation enrLocalisation = tblLoc.recupLocalisation(sCodeDel);
            // An unknown code is an error, not a fallback to the database blob.
            if (enrLocalisation == null)
                throw new BRIDATOException("La localisation " + sCodeDel + " n'existe pas");
            BRIDATOMoteurStockageGed cMSG = new BRIDATOMoteurStockageGed(enrLocalisation);
            return cMSG.getDocumentGed(daa, fichierResultat, decrypte);
        }

        public void addDocumentGed(
            BRIDATOEnrDoc_arbo_adr daa, 
            FileInfo sFile, 
            string scodeDeloc = "", 
            bool crypte = true)
        {

            // Without a localisation code the file is stored as a database blob; the caller
            // decides, and nothing is read back here.
            if (string.IsNullOrEmpty(scodeDeloc))
            {
                addBlob(daa, sFile, crypte);
            }
            else
            {
                BRIDATOTableLocalisation tblLoc = new BRIDATOTableLocalisation(cnx);
                BRIDATOEnrLocalisation enrLocalisation = tblLoc.recupLocalisation(scodeDeloc);
                if (enrLocalisation == null)
                    throw new BRIDATOException("La localisation " + scodeDeloc + " n'existe pas");
                BRIDATOMoteurStockageGed cMSG = new BRIDATOMoteurStockageGed(enrLocalisation);
                // The file goes to the external store first; only then is the docblob row tagged
                // with the localisation code.
                cMSG.addDocumentGed(daa, sFile, crypte);
                // On inscrit le code localisation
                BRIDATOEnrDocblob cEnrD = new BRIDATOEnrDocblob();
                // Only the id and the localisation code are set on this new record; its other
                // fields keep their defaults when saved.
                cEnrD.idId = daa.idDocblob;
                cEnrD.sCodeDeloc=enrLocalisation.sCode;
                // Like the blob calls, this name is prefixed with the DBLOB database.
                prepareblob(gettable("docblob_" + daa.idAdr.ToString()));
                SauvegardeEnregistrement(cEnrD);
                this.shema._sNomTable = "docblob";
            }
        }

        public void setDocumentGed(
            BRIDATOEnrDoc_arbo_adr daa, 
            FileInfo sFile, 
            bool crypte = true)
        {
            // The schema name is set with the DBLOB prefix and is reset once the code has been
            // read.
            shema._sNomTable = gettable("docblob_" + daa.idAdr.ToString());

            string sCodeDel = getCodeDeloc(daa.idDocblob,"DOCBLOB_BLOB");
            this.shema._sNomTable = "docblob";
            // An entry without a localisation code is rewritten in the database blob. Otherwise
            // the external engine replaces it and the row is left as it is.
            if (string.IsNullOrEmpty(sCodeDel))
            {
                setBlob(daa, sFile, crypte);
            }
            else
            {
                BRIDATOTableLocalisation tblLoc = new BRIDATOTableLocalisation(cnx);
                BRIDATOEnrLocalisation enrLocalisation = tblLoc.recupLocalisation(sCodeDel);
                if (enrLocalisation == null)
                    throw new BRIDATOException("La localisation " + sCodeDel + " n'existe pas");
                BRIDATOMoteurStockageGed cMSG = new BRIDATOMoteurStockageGed(enrLocalisation);
                cMSG.setDocumentGed(daa, sFile, crypte);
            }
        }

        public bool delDocumentGed(BRIDATOEnrDoc_arbo_adr daa)
        {
            shema._sNomTable = gettable("docblob_"+daa.idAdr.ToString());
            string sCodeDel=getCodeDeloc(daa.idDocblob,"DOCBLOB_BLOB");
            this.shema._sNomTable = "docblob";
                                                                            
            // Entries stored in the database only lose just their blob row.
            if (string.IsNullOrEmpty(sCodeDel))
            {
                return delBlob(daa);
            }
            else
            {
                BRIDATOTableLocalisation tblLoc = new BRIDATOTableLocalisation(cnx);
                BRIDATOEnrLocalisation enrLocalisation = tblLoc.recupLocalisation(sCodeDel);
                if (enrLocalisation == null)
                    throw new BRIDATOException("La localisation " + sCodeDel + " n'existe pas");
                BRIDATOMoteurStockageGed cMSG = new BRIDATOMoteurStockageGed(enrLocalisation);
                bool b = cMSG.delDocumentGed(daa);
                // The blob row, which holds the localisation code, is removed only when the
                // external delete reports success. Otherwise false is returned and the row keeps
                // pointing at the store.
                if (b)
                {
                    b = delBlob(daa);
                }
                
                return b;

            }
        }  

        public string getCodeDelocalisation(long adrid,long docblobid)
        {
            // A separate instance reads the code, so this instance's schema name is left
            // unchanged. Its name is built with this instance's gettable, which depends only on
            // the connection the two share.
            BRIDATOTableDocblob tblClient=new BRIDATOTableDocblob(cnx);
            tblClient.shema._sNomTable = gettable("docblob_" + adrid.ToString());
            return tblClient.getCodeDeloc(docblobid, "DOCBLOB_BLOB");
        }

    }
}
