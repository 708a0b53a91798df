/*
 * Localisation records and the moves of GED blobs between storage places. Lookups go through the
 * inherited select or through a BRIDATOMoteurStockageGed built for the given localisation.
 * isParentBlobExist checks three tables in turn. changeLocalisation reads a blob to a local file,
 * deletes it and adds it back. insertLocalisation and UpdateLocalisation write straight into the
 * per-address table DOCBLOB_<adrid> and ignore any error.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using System.IO;
using System.Threading;

namespace BRIDATO.DiaClient.Gestion
{



    internal class BRIDATOTableLocalisation : BRIDATOTable<BRIDATOEnrLocalisation>
    {

        public BRIDATOEnrLocalisation recupLocalisation(string sCode)
        {
            // Looks up the record by code and returns null when no record matches.
            SQLSelectUnEnregistrement(sCode);
            if (premierEnregistrementExist())
                return enregistrements[0];

            return null;

        }

        public long[] getListeDossierDelocalisation(BRIDATOEnrLocalisation localisation)
        {
            // A new storage engine is built on each call, bound to the given localisation.
            BRIDATOMoteurStockageGed mgs = new BRIDATOMoteurStockageGed(localisation);
            return mgs.getListeDossiers();
            
        }
        public long [] getListeDocumentDelocalisation(BRIDATOEnrLocalisation localisation,long adrid)
        {
            BRIDATOMoteurStockageGed mgs = new BRIDATOMoteurStockageGed(localisation);
            return mgs.getListeBlobs(adrid);
        }

        public BRIDATOEnrLocalisation[] getListeDelocalisation()
        {
            BRIDATOTableLocalisation tableLocalisation = new BRIDATOTableLocalisation(cnx);
            return tableLocalisation.enregistrements;
        }

        

        public bool isParentBlobExist(long adrid, long blobid)
        {
           
            BRIDATOTableDoc_arbo_adr tadr = new BRIDATOTableDoc_arbo_adr(cnx);
            // The checks run in order (document tree, deletion log, email log) and stop at the
            // first table that holds the pair.
            if(tadr.isExist(adrid, blobid))   return true;

            BRIDATOTableDocsuplog tdel = new BRIDATOTableDocsuplog(cnx);
            if (tdel.isExist(adrid, blobid)) return true;

            BRIDATOTableEmail_log temail = new BRIDATOTableEmail_log(cnx);
            if (temail.isExist(adrid, blobid)) return true;


            return false;
        }


        public String getLocalisation(long adrid, long blobid)
        {
            BRIDATOTableDocblob tdocblob = new BRIDATOTableDocblob(cnx);

            return tdocblob.getCodeDelocalisation(adrid, blobid);
        }

        public bool changeLocalisation(long adrid, long blobid)
        {
            BRIDATOEnrDoc_arbo_adr darbo = new BRIDATOEnrDoc_arbo_adr();
            darbo.idAdr = adrid;
            darbo.idDocblob=blobid;

            FileInfo fichierResultat = new System.IO.FileInfo("@\\");
            // The local file name is derived from adrid and blobid, for example "42_7" for address
            // 42 and blob 7.
            fichierResultat =  BRIDATOFile.getNomFichierGed(adrid.ToString() + "_" +blobid.ToString(),"", "");

            BRIDATOTableDocblob tdocblob = new BRIDATOTableDocblob(cnx);
            tdocblob.desactiveLogRequete();
            tdocblob.getDocumentGed(darbo, fichierResultat);
            fichierResultat.Refresh();
            // With &&, the blob is deleted only when the read produced a file. The delete comes
            // before addBlob, so a failure in addBlob returns false after the stored blob is gone.
            if (fichierResultat.Exists && tdocblob.delDocumentGed(darbo))
            {
                try
                {
                    tdocblob.addBlob(darbo, fichierResultat);
                    if (fichierResultat.Exists)
                        fichierResultat.Delete();
                    Thread.Sleep(5);
                    return true;
                }
                catch ( Exception e)
                {
                    return false;
                }
            } else
            {
                if (fichierResultat.Exists)
                    fichierResultat.Delete();
                Thread.Sleep(5);
                return false;
            }
          
           

        }

        public void insertLocalisation(long adrid, long blobid,string scode)
        {
            using (ACDSQL oExec = new ACDSQL(cnx))
            {
                    try
                    {
                    // The blob column receives the quoted code, not file content, and any SQL
                    // error is swallowed, so the caller cannot tell whether the row was written.
                    oExec.bdd.ExecClose("INSERT INTO DOCBLOB_"+adrid.ToString()+" (DOCBLOB_ID, DOCBLOB_BLOB) values ( " + blobid.ToString()  +"," + outilSQL.Quote(scode) + ");");
                     }
                    catch
                    {

                    }
            }
        }
        public void UpdateLocalisation(long adrid, long blobid, string scode)
        {
            using (ACDSQL oExec = new ACDSQL(cnx))
            {
                try
                {
                   // If no row has this DOCBLOB_ID, nothing changes, and any error is swallowed as
                   // in insertLocalisation.
                   oExec.bdd.ExecClose("UPDATE DOCBLOB_" + adrid.ToString() + " set  DOCBLOB_BLOB= " + outilSQL.Quote(scode) + " WHERE DOCBLOB_ID=" + blobid.ToString());
                }
                catch
                {

                }
            }
        }


        #region "initialisations"


        public BRIDATOTableLocalisation(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableLocalisation(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

    
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLocalisation);
        }



        #endregion
    }

}
