/*
 * Sends GED document storage calls to one of three backends, chosen from a localisation record: a
 * separate MySQL database, a UNC share or an FTP server. The constructor reads the record's type
 * and builds the backend in one of two ways. If the encrypted XML field is filled, its values are
 * copied into a new backend object; otherwise the older encrypted binary form is deserialized
 * straight into the backend class. Every public method then forwards to that single backend
 * through IACDDelocalisation. The FTP and UNC backends keep each document at root/idAdr/idDocblob,
 * optionally crypt-zipping it on write and decrypting and unzipping it on read. Of the three
 * backends, only UNC implements the folder and blob listings.
 */
using BRIDATO.Secu.Windev;
using BRIDATO.SQL;
using BRIDATO.SQL.Util;
using BRIDATO.Util;
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Holds one backend in MyDeloc, which only the constructor assigns, so every public method
    /// works against the same storage target for the object's lifetime.
    /// </summary>
    class BRIDATOMoteurStockageGed
    {
        /// <summary>
        /// The values match the integers stored in myloc.iType. Any other value matches no switch
        /// case and leaves MyDeloc null, so the following setLibelle call throws and the catch
        /// reports the type as not handled.
        /// </summary>
        enum DelocalisationType { _TYPE_MYSQL = 1, _TYPE_UNC = 2, _TYPE_FTP = 3 }
        IACDDelocalisation MyDeloc;

        public BRIDATOMoteurStockageGed(BRIDATOEnrLocalisation myloc)
        {
            // The encrypted XML form takes precedence, and the sStruct path runs only when
            // sStructCrypte is null or empty.
            string gloc = myloc.sStructCrypte;

            //compatibilité avec les anciennes versions non cryptées
            if (string.IsNullOrEmpty(gloc))
            {
                gloc = myloc.sStruct;

                try
                {
                    // Each <RC> marker is turned back into CR LF before decryption. The decrypted
                    // bytes are a binary-serialized backend object whose class is picked by iType.
                    byte[] binaire = BRIDATOWdCrypt.DecryptToBytes(gloc.Replace("<RC>", "\r\n"), "<CLE_CRYPTAGE_MOTS_DE_PASSE>", BRIDATOWdCrypt.TypeCryptage.cryptSecure);
                    switch ((DelocalisationType)myloc.iType)
                    {
                        case DelocalisationType._TYPE_MYSQL: MyDeloc = CybeLors.BinaryDeserialise<DelocMySQL>(binaire); break;
                        case DelocalisationType._TYPE_UNC: MyDeloc = CybeLors.BinaryDeserialise<DelocUNC>(binaire); break;
                        case DelocalisationType._TYPE_FTP: MyDeloc = CybeLors.BinaryDeserialise<DelocFTP>(binaire); break;
                    }
                    // In both branches the label is taken from the record and is used by the
                    // backends in their error messages.
                    MyDeloc.setLibelle(myloc.sLibelle);
                }
                catch (Exception)
                {
                    // Any failure in this branch, whether decryption, deserialization or an
                    // unknown type, ends here with the same message naming the type. The original
                    // exception is not attached.
                    throw new BRIDATOException(string.Format("La delocalisation de type {0} n'est pas gérée.", myloc.iType));
                }
            }
            else
            {

                // The decrypted text is parsed as XML, and each backend reads its fields from a
                // DOCUMENT/strLoc... path of its own.
                BRIDATOXml delocalisation = new BRIDATOXml(BRIDATOCryptographie.BRIDATODecrypte(gloc, false), true);
                try
                {
                    switch ((DelocalisationType)myloc.iType)
                    {
                        case DelocalisationType._TYPE_MYSQL:
                            MyDeloc = new DelocMySQL();
                            ((DelocMySQL)MyDeloc).sServeur = delocalisation.getvalue("DOCUMENT/strLocMySQL/sServeur");
                            ((DelocMySQL)MyDeloc).sBase = delocalisation.getvalue("DOCUMENT/strLocMySQL/sBase");
                            ((DelocMySQL)MyDeloc).sUser = delocalisation.getvalue("DOCUMENT/strLocMySQL/sUser");
                            ((DelocMySQL)MyDeloc).sPass = delocalisation.getvalue("DOCUMENT/strLocMySQL/sPass");
                            break;
                        case DelocalisationType._TYPE_UNC:
                            MyDeloc = new DelocUNC();
                            ((DelocUNC)MyDeloc).sNomPartage = delocalisation.getvalue("DOCUMENT/strLocUNC/sNomPartage");
                            ((DelocUNC)MyDeloc).sUser = delocalisation.getvalue("DOCUMENT/strLocUNC/sUser");
                            ((DelocUNC)MyDeloc).sPass = delocalisation.getvalue("DOCUMENT/strLocUNC/sPass");
                            break;
                        case DelocalisationType._TYPE_FTP:
                            MyDeloc = new DelocFTP();
                            ((DelocFTP)MyDeloc).sServeur = delocalisation.getvalue("DOCUMENT/strLocFTP/sServeur");
                            ((DelocFTP)MyDeloc).sRacine = delocalisation.getvalue("DOCUMENT/strLocFTP/sRacine");
                            ((DelocFTP)MyDeloc).sUser = delocalisation.getvalue("DOCUMENT/strLocFTP/sUser");
                            ((DelocFTP)MyDeloc).sPass = delocalisation.getvalue("DOCUMENT/strLocFTP/sPass");
                            ((DelocFTP)MyDeloc).iPort = Convert.ToInt32(delocalisation.getvalue("DOCUMENT/strLocFTP/iPort"));
                            ((DelocFTP)MyDeloc).iTimeOut = Convert.ToInt32(delocalisation.getvalue("DOCUMENT/strLocFTP/iTimeOut"));
                            ((DelocFTP)MyDeloc).bModePassif = delocalisation.getvalue("DOCUMENT/strLocFTP/bModePassif") == "1";
                            break;
                    }
                    MyDeloc.setLibelle(myloc.sLibelle);
                }
                catch (Exception)
                {
                    throw new BRIDATOException(string.Format("La delocalisation de type {0} n'est pas gérée.", myloc.iType));
                }
            }
        }

        /// <summary>
        /// Stores a new document under daa's address and blob ids. When bcrypte is true, the FTP
        /// and UNC backends crypt-zip the file first, while the MySQL backend passes the flag on to
        /// BRIDATOTableDocblob.
        /// </summary>
        public void addDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true)
        {
            MyDeloc.addDocumentGed(daa, sFile, bcrypte);
        }

        /// <summary>
        /// Replaces an existing document. The FTP and UNC backends do this as a delete followed by
        /// an add.
        /// </summary>
        public void setDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true)
        {
            MyDeloc.setDocumentGed(daa, sFile, bcrypte);
        }

        public bool delDocumentGed(BRIDATOEnrDoc_arbo_adr daa)
        {
            return MyDeloc.delDocumentGed(daa);
        }

        /// <summary>
        /// Writes the stored document into fichierResultat, decrypting it when asked, and returns
        /// that same FileInfo.
        /// </summary>
        public FileInfo getDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo fichierResultat, bool decrypte = true)
        {
            return MyDeloc.getDocumentGed(daa, fichierResultat, decrypte);
        }

        /// <summary>
        /// Lists address folder ids found in storage; the MySQL and FTP backends throw
        /// NotSupportedException.
        /// </summary>
        public long[] getListeDossiers()
        {
            return MyDeloc.getListeDossiers();
        }

        /// <summary>
        /// Lists the blob ids stored under one address; the MySQL and FTP backends throw
        /// NotSupportedException.
        /// </summary>
        public long[] getListeBlobs(long adrid)
        {
            return MyDeloc.getListeBlobs(adrid);
        }

        #region interfaces et classes d'implémentation des Delocs

        /// <summary>
        /// The contract that all three backends fulfil.
        /// </summary>
        interface IACDDelocalisation
        {
            void addDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true);
            void setDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true);
            bool delDocumentGed(BRIDATOEnrDoc_arbo_adr daa);
            long[] getListeDossiers();
            long[] getListeBlobs(long adrid);
            FileInfo getDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo fichierResultat, bool decrypte);
            void setLibelle(string slibelle);
        }

        /// <summary>
        /// Stores documents through BRIDATOTableDocblob on a separate MySQL database and opens a
        /// new connection for each call.
        /// </summary>
        class DelocMySQL : IACDDelocalisation
        {
            public string sLibelle;
            public string sServeur;
            public string sBase;
            public string sUser;
            public string sPass;

            /// <summary>
            /// Replaced by a fresh connection on every Connect, so each public call works on its
            /// own connection.
            /// </summary>
            BRIDATOBddMySQLCnx delocnx;

            private void Connect()
            {
                delocnx = new BRIDATOBddMySQLCnx();
                // A false return from Connect becomes a BRIDATOException that names the
                // localisation label.
                if (!delocnx.Connect(sUser, sPass, sServeur, sBase, true))
                {
                    throw new BRIDATOException("Erreur lors de la connection a la delocalisation " + sLibelle);
                }
                
            }

            private void Deconnect()
            {
                // The null and connected checks let Deconnect run even when no connection was made
                // or it has already closed.
                if (delocnx != null)
                    if (delocnx.isConnecte())
                    {
                        delocnx.Deconnect();
                    }
            }

            public void addDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool crypte = true)
            {   
                Connect();

                BRIDATOTableDocblob docblob = new BRIDATOTableDocblob(delocnx);
                // The finally block closes the connection whether or not BRIDATOTableDocblob
                // throws; the catch rethrows the exception unchanged.
                try
                {
                    docblob.addDocumentGed(daa, sFile, "", crypte);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    Deconnect();
                }
            }

            public void setDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool crypte = true)
            {
                Connect();

                BRIDATOTableDocblob docblob = new BRIDATOTableDocblob(delocnx);
                try
                {
                    docblob.setDocumentGed(daa, sFile, crypte);
                }
                catch
                {
                    throw;
                }
                finally
                {
                    Deconnect();
                }
            }

            public bool delDocumentGed(BRIDATOEnrDoc_arbo_adr daa)
            {
                Connect();
                BRIDATOTableDocblob docblob = new BRIDATOTableDocblob(delocnx);
                bool result = docblob.delBlob(daa);

                Deconnect();
                return result;
            }

            public FileInfo getDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo fichierResultat, bool decrypte = true)
            {
                Connect();

                BRIDATOTableDocblob docblob = new BRIDATOTableDocblob(delocnx);
                // getBlob fills the file passed in, and the method returns that same FileInfo
                // rather than a new one.
                docblob.getBlob(daa, fichierResultat, decrypte);

                Deconnect();

                return fichierResultat;
            }


            public void setLibelle(string slibelle)
            {
                sLibelle = slibelle;
            }

            public long[] getListeDossiers()
            {
                // This backend cannot list folders, so the call always throws.
                throw new NotSupportedException();
            }

            public long[] getListeBlobs(long adrid)
            {
                throw new NotSupportedException();
            }
        }

        class DelocFTP : IACDDelocalisation
        {
            public string sLibelle;
            public string sServeur;
            public string sUser;
            public string sPass;
            public int iPort;
            public string sRacine;
            public int iTimeOut;
            public bool bModePassif;

            private void CreateDirectoryIfNecessaire(string adrid)
            {
                FtpWebResponse response = null;

                try
                {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + sServeur + ":" + iPort + sRacine + "/" + adrid);
                    request.UsePassive = bModePassif;
                    request.Credentials = new NetworkCredential(sUser, sPass);
                    request.Method = WebRequestMethods.Ftp.MakeDirectory;

                    response = (FtpWebResponse)request.GetResponse();

                    // Both 200 and 257 count as success; any other reply that arrives without an
                    // exception is turned into an error.
                    if (response.StatusCode != FtpStatusCode.CommandOK && response.StatusCode != FtpStatusCode.PathnameCreated)
                    {
                        throw new BRIDATOException("Erreur de la création du repertoire " + adrid + " sur la delocalisation " + sLibelle + ".\r\n" + response.StatusDescription);
                    }                    
                }
                catch (WebException e)
                {
                    FtpWebResponse errorResponse = e.Response as FtpWebResponse;
                    // A directory that already exists comes back from the server as a WebException
                    // with status ActionNotTakenFileUnavailable, so only that status is let
                    // through and any other failure, or a failure with no FTP response, becomes a
                    // BRIDATOException.
                    if (errorResponse == null || errorResponse.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
                    {
                        throw new BRIDATOException("Erreur de la création du repertoire " + adrid + " sur la delocalisation " + sLibelle + ".\r\n" + (errorResponse != null ? errorResponse.StatusDescription : e.Message));
                    }
                }
                // A response exists only when GetResponse returned normally, so it is closed only
                // on that path.
                if (response != null)
                    response.Close();
            }

            public void addDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true)
            {
                try
                {
                    // The folder is named after the address id, matching the paths used by get and
                    // delete.
                    string dirname = daa.idAdr.ToString();
                    CreateDirectoryIfNecessaire(dirname);

                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + sServeur + ":" + iPort + sRacine + "/" + dirname + "/" + daa.idDocblob.ToString());
                    request.UsePassive = bModePassif;
                    request.Method = WebRequestMethods.Ftp.UploadFile;
                    request.UseBinary = true;
                    request.Credentials = new NetworkCredential(sUser, sPass);
                    FileInfo myfile;
                    if (bcrypte)
                    {
                        // The file actually uploaded, and whose length is announced below, is the
                        // one returned by CrypteZip.
                        myfile = BRIDATOFile.CrypteZip(sFile);
                    }
                    else
                    {
                        myfile = sFile;
                    }

                    // ContentLength must match the bytes written to the request stream, so it is
                    // taken from the file that is sent.
                    request.ContentLength = myfile.Length;

                    FileStream fs = new FileStream(myfile.FullName, FileMode.Open);
                    Stream requestStream = request.GetRequestStream();

                    // Copies in 1024-byte chunks until Read returns 0 at the end of the file.
                    byte[] buffer = new byte[1024];

                    int bytesRead = 0;
                    while (true)
                    {
                        bytesRead = fs.Read(buffer, 0, buffer.Length);

                        if (bytesRead == 0)
                            break;

                        requestStream.Write(buffer, 0, bytesRead);
                    }

                    fs.Close();
                    requestStream.Close();

                    // The server's final reply comes only after the request stream is closed, and
                    // 226 (ClosingData) means the transfer completed.
                    FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                    response.Close();
                    
                    if (response.StatusCode != FtpStatusCode.ClosingData)
                    {
                        throw new BRIDATOException("Erreur de l'envoie du fichier " + sFile + " sur la delocalisation " + sLibelle + ".\r\n" + response.StatusDescription);
                    }

                }
                catch (Exception e)
                {
                    // Every exception from this method is re-wrapped here with its message,
                    // including the BRIDATOException thrown just above.
                    throw new BRIDATOException("Erreur de l'envoie du fichier " + sFile + " sur la delocalisation " + sLibelle + ".\r\n" + e.Message);
                }
            }

            public void setDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true)
            {
                // Replacement is a delete followed by an add. An exception from the delete, such
                // as a missing remote file, stops the method before the add.
                delDocumentGed(daa);
                addDocumentGed(daa, sFile, bcrypte);
            }

            public FileInfo getDocumentGed(BRIDATOEnrDoc_arbo_adr daa,  FileInfo fichierResultat, bool decrypte = true)
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + sServeur + ":" + iPort + sRacine + "/" + daa.idAdr.ToString() + "/" + daa.idDocblob.ToString());
                request.UsePassive = bModePassif;
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new NetworkCredential(sUser, sPass);
                                
                // GetResponse throws a WebException when the server refuses the download, for
                // example when the file is missing, before the local target is touched.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();

                // Create truncates an existing target, so no old trailing bytes remain beyond
                // what is written here.
                FileStream fs = new FileStream(fichierResultat.FullName, FileMode.Create);
               
                byte[] buffer = new byte[1024];
                int bytesRead = 0;

                while (true)
                {
                    bytesRead = responseStream.Read(buffer, 0, buffer.Length);

                    if (bytesRead == 0)
                        break;

                    fs.Write(buffer, 0, bytesRead);
                }
                fs.Close();
                // Refresh updates the cached file details after the write, so the decryption step
                // sees the downloaded file.
                fichierResultat.Refresh();

                if (decrypte)
                {
                    // Source and target are the same FileInfo, so the downloaded file is replaced
                    // in place by its decrypted content.
                    BRIDATOFile.DecrypteDezip(fichierResultat, fichierResultat);
                }
                response.Close();
                return fichierResultat;
            }

            public bool delDocumentGed(BRIDATOEnrDoc_arbo_adr daa)
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + sServeur + ":" + iPort + sRacine + "/" + daa.idAdr.ToString() + "/" + daa.idDocblob.ToString());
                request.UsePassive = bModePassif;
                request.Method = WebRequestMethods.Ftp.DeleteFile;
                request.Credentials = new NetworkCredential(sUser, sPass);

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();

                // Replies 200 and 250 mean the delete succeeded. Any other reply that comes back
                // without an exception raises a BRIDATOException.
                if (response.StatusCode != FtpStatusCode.CommandOK && response.StatusCode != FtpStatusCode.FileActionOK)
                {
                    throw new BRIDATOException("Erreur de la supression du fichier " + daa.idDocblob.ToString() + " sur la delocalisation " + sLibelle + ".\r\n" + response.StatusDescription);
                }

                // The method either returns true or throws; it never returns false.
                return true;

            }

            public void setLibelle(string slibelle)
            {
                sLibelle = slibelle;
            }

            public long[] getListeDossiers()
            {
                throw new NotSupportedException();
            }

            public long[] getListeBlobs(long adrid)
            {
                throw new NotSupportedException();
            }
        }

        class DelocUNC : IACDDelocalisation
        {
            public string sLibelle;
            public string sNomPartage;
            public string sUser;
            public string sPass;

            public void addDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true)
            {
                // Every operation on the share runs inside a using block around BRIDATOUnc.Access
                // with the share credentials, which ends when the block exits.
                using (BRIDATO.SQL.BRIDATOUnc.Access(sNomPartage, sUser, sPass))
                {
                    //VERIFIE l'existence du dossier du partage
                    DirectoryInfo folder = new DirectoryInfo(sNomPartage + "\\" + daa.idAdr.ToString());
                    // Creates the address folder the first time a document is stored for that
                    // address.
                    if(!folder.Exists)
                    {
                        try
                        {
                            folder.Create();
                            // DirectoryInfo caches Exists, so Refresh is needed before checking
                            // again whether the creation worked.
                            folder.Refresh();

                            if (!folder.Exists)
                            {
                                throw new BRIDATO.Util.BRIDATOException("Erreur lors de la création du repertoire" + sNomPartage + "\\" + daa.idAdr.ToString());
                            }
                        }
                        catch(Exception e)
                        {
                            // This catch also wraps the BRIDATOException thrown just above, adding
                            // its message to the folder path.
                            throw new BRIDATO.Util.BRIDATOException("Erreur lors de la création du repertoire" + sNomPartage + "\\" + daa.idAdr.ToString() + ".\r\n" + e.Message);
                        }

                    }

                    FileInfo myfile;

                    if (bcrypte)
                    {
                        myfile = BRIDATOFile.CrypteZip(sFile);
                    }
                    else
                    {
                        myfile = sFile;
                    }

                    // File.Copy without overwrite throws when the target exists, which is why
                    // setDocumentGed deletes the old file first.
                    File.Copy(myfile.FullName, sNomPartage + "\\" + daa.idAdr.ToString() + "\\" + daa.idDocblob.ToString());
                }

            }

            public void setDocumentGed(BRIDATOEnrDoc_arbo_adr daa, FileInfo sFile, bool bcrypte = true)
            {
                // Replacement is a delete followed by an add; because File.Delete does not fail on
                // a missing file, setting an absent document still stores it.
                delDocumentGed(daa);
                addDocumentGed(daa, sFile,bcrypte);
            }

            public bool delDocumentGed(BRIDATOEnrDoc_arbo_adr daa)
            {
                using (BRIDATO.SQL.BRIDATOUnc.Access(sNomPartage, sUser, sPass))
                {
                    // File.Delete does not throw when the file is absent, so deleting a missing
                    // document also returns true.
                    File.Delete(sNomPartage + "\\" + daa.idAdr.ToString() + "\\" + daa.idDocblob.ToString());
                    return true;
                }
            }

            public FileInfo getDocumentGed(BRIDATOEnrDoc_arbo_adr daa,  FileInfo fichierResultat, bool decrypte = true)
            {
                
                using (BRIDATO.SQL.BRIDATOUnc.Access(sNomPartage, sUser, sPass))
                {
                    // The copy does not overwrite, so fichierResultat must not exist yet.
                    // Decryption runs after the share access has ended, on the local copy.
                    File.Copy(sNomPartage + "\\" + daa.idAdr.ToString() + "\\" + daa.idDocblob.ToString(), fichierResultat.FullName);
                }

                if (decrypte)
                {
                    BRIDATOFile.DecrypteDezip(fichierResultat, fichierResultat);
                }

                // Refresh is needed so that Exists reflects the file left after the copy and the
                // optional decryption.
                fichierResultat.Refresh();

                if (fichierResultat.Exists)
                {
                    return fichierResultat;
                }
                throw new BRIDATO.Util.BRIDATOException("Erreur lors de la recuperation du document " + daa.idAdr.ToString() + "/" + daa.idDocblob.ToString() + " sur la delocalisation " + sLibelle);
            }

            public void setLibelle(string slibelle)
            {
                sLibelle = slibelle;
            }

            public long[] getListeDossiers()
            {
                using (BRIDATO.SQL.BRIDATOUnc.Access(sNomPartage, sUser, sPass))
                {
                    string nomrep = sNomPartage + "\\";
                    // Each folder path has the share prefix stripped and is parsed as a number.
                    // For example, share\42 gives 42, while a folder named temp maps to -1 and is
                    // dropped, and so is a folder literally named -1.
                    return Directory.GetDirectories(nomrep).Select(T => { T = T.Replace(nomrep, ""); try { return Convert.ToInt64(T); } catch { return -1; } }).Where(T => T != -1).ToArray();
                }
            }

            public long[] getListeBlobs(long adrid)
            {
                using (BRIDATO.SQL.BRIDATOUnc.Access(sNomPartage, sUser, sPass))
                {
                    string nomrep = sNomPartage + "\\" + adrid.ToString() + "\\";
                    // The same parsing as for folders, but a name that is not numeric maps to 0.
                    // For example, share\42\1007 gives 1007, while a file named 0 is dropped
                    // together with names that are not numeric.
                    return Directory.GetFiles(nomrep).Select(T => { T = T.Replace(nomrep, ""); try { return Convert.ToInt64(T); } catch { return 0; } }).Where(T => T != 0).ToArray();
                }
            }
        }



        #endregion
    }
}
