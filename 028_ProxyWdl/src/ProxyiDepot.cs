/*
 * Connects callers to the iDepot document-archive business layer: adding, modifying and fetching
 * documents, normalising PDFs, fetching archives, and encrypting or decrypting blobs. Instance
 * methods use the connection opened by the four-argument constructor. On failure they return 0,
 * false or an empty string and store the exception message in errDernierMessageErreur. The static
 * helpers need no connection and report nothing beyond their return value.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Util;

namespace ProxyWdl
{
    /// <summary>
    ///     class de liaison entre la webdev et les metiers de BRIDATO
    /// </summary>
    public class ProxyiDepot : ProxyBase
    {
        /// <summary>
        /// Set only when the four-argument constructor connects. Otherwise it stays null, and the
        /// document methods end in their catch blocks and return their failure value.
        /// </summary>
        private BRIDATOMetierIDepot metieriDepot;

        public ProxyiDepot()
        {
        }

        /// <summary>
        ///     constructeur de la class de connexion
        /// </summary>
        /// <param name="psUser"></param>
        /// <param name="psPass"></param>
        /// <param name="psServeur"></param>
        /// <param name="psBase"></param>
        public ProxyiDepot(string psUser, string psPass, string psServeur, string psBase)
        {
            errDernierMessageErreur = "";
            if (Connect(psUser, psPass, psServeur, psBase, false)) metieriDepot = new BRIDATOMetierIDepot(cnx);
        }

        /// <summary>
        ///     ajoute le document ayant le numero pdoc
        /// </summary>
        /// <param name="pdoc"></param>
        /// <param name="sfile"></param>
        /// <returns></returns>
        public long ajouteDocument(BRIDATOEnrPaniere_doc pdoc, string sFile, string FileBackup)
        {
            errDernierMessageErreur = "";
            try
            {
                // The caller's pdoc is modified in place: its type is swapped for the record
                // reloaded by id.
                if (pdoc.oType_idepot != null)
                    //On recupere le type depot pour avoir tous les chemins des rubriques associées au type de document
                    pdoc.oType_idepot = metieriDepot.recupTypeiDepot(pdoc.oType_idepot.idId);
                // Returns the idId of the added record; 0 signals failure.
                return metieriDepot.ajouteDocument(pdoc, sFile, FileBackup).idId;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return 0;
            }
        }

        /// <summary>
        ///     modifie l'ajoute du document pdocid dans les archives
        /// </summary>
        /// <param name="pdocid"></param>
        /// <param name="sfile"></param>
        /// <returns></returns>
        public bool modifieDocument(long pdocid, string sFile)
        {
            errDernierMessageErreur = "";
            try
            {
                metieriDepot.modifieDocument(pdocid, sFile);
                return true;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        public string getDocument(long pdocid)
        {
            errDernierMessageErreur = "";
            try
            {
                // Returns the full path of the retrieved file, or an empty string on any
                // exception.
                return metieriDepot.recupereFichierIDepot(pdocid).FullName;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Unlike the other document methods, it does not clear errDernierMessageErreur first. When
        /// the normalised result is null or missing, it returns an empty string without a new
        /// message.
        /// </summary>
        public string appliqueTraitementPdf(string pathFile, long paniereid)
        {
            try
            {
                var fichier = new FileInfo(pathFile);
                if (!fichier.Exists)
                {
                    errDernierMessageErreur = "Le document " + pathFile + "n'existe pas.";
                    return "";
                }

                //appliquer les traitements pdf
                var fichierResultat = metieriDepot.appliqueNormalisationPdf(fichier, paniereid);
                // The result is renamed inside its own folder to the input's name. For example,
                // input C:\in\facture.pdf with a result in D:\tmp gives D:\tmp\facture.pdf.
                // FileInfo.MoveTo throws if that name already exists there, which lands in the
                // catch.
                if (fichierResultat != null && fichierResultat.Exists)
                {
                    //renommer le fichier resultat avec le nom du fichier initial
                    fichierResultat.MoveTo(Path.Combine(fichierResultat.Directory.FullName, fichier.Name));
                    // After MoveTo the FileInfo refers to the new path, so this checks the renamed
                    // file.
                    if (fichierResultat.Exists)
                        //renvoi le chemin du fichier resultat
                        return fichierResultat.FullName;
                    errDernierMessageErreur = "Le document n'a pas pu être renommé.";
                }

                return "";
            }
            catch (Exception e)
            {
                errDernierMessageErreur = e.Message;
                return "";
            }
        }

        /// <summary>
        ///     Recupere le fichier archive demandé
        /// </summary>
        /// <param name="backupid"></param>
        /// <returns></returns>
        public string getFichierArchive(long backupid)
        {
            try
            {
                var archiveFile = metieriDepot.recupArchiveFromBackupId(backupid);

                // A null or absent archive yields an empty string without setting an error
                // message.
                if (archiveFile == null || !archiveFile.Exists) return "";

                return archiveFile.FullName;
            }
            catch (Exception e)
            {
                errDernierMessageErreur = e.Message;
                return "";
            }
        }

        /// <summary>
        ///     deconnection de la base
        /// </summary>
        public void Quit()
        {
            // Only disconnects cnx, and does nothing when the connection object was never created.
            if (cnx != null) cnx.Deconnect();
        }

        /// <summary>
        /// Reads the whole first file into memory, then decompresses and decrypts it into the
        /// second path; any exception gives false.
        /// </summary>
        public static bool decryptBlob(string fichierCrypt, string fichierResultat)
        {
            try
            {
                BRIDATOCryptographie.BRIDATODecompressDecrypteDocument(File.ReadAllBytes(fichierCrypt), new FileInfo(fichierResultat));
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Compresses and encrypts the file at the first path and writes the bytes to the second.
        /// FileMode.Create replaces any existing file there.
        /// </summary>
        public static bool cryptBlob(string fichierCrypt, string fichierResultat)
        {
            try
            {
                var bytes = BRIDATOCryptographie.BRIDATOCompressCrypteDocument(new FileInfo(fichierCrypt));
                using (var fs = new FileStream(fichierResultat, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }

                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Returns the description text for an EnumErreur value, or an empty string if the lookup
        /// throws.
        /// </summary>
        public static string getErreurOcr(int valeur)
        {
            try
            {
                return BRIDATOChaine.getEnumDescriptions(typeof(BRIDATOEnrPaniere_doc.EnumErreur), valeur);
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Counts the address's documents flagged as client-entered invoices, taking the first
        /// entry of the returned Values. A null result gives 0. An empty result makes First throw,
        /// which the catch also turns into 0 with a message.
        /// </summary>
        public int getNbFactureSaiseClient(long adrid)
        {
            try
            {
                var metier = new BRIDATOMetierIDepot(cnx);
                var filtre = new BRIDATOFiltrePaniere_doc();
                filtre.bFactureSaisieClient = true;
                filtre.adrId = adrid;
                var result = metier.recupNbDocdandDossierParType(filtre);
                if (result != null)
                    return result.Values.First();
            }
            catch
            {
                errDernierMessageErreur = "Impossible de recuperer le nombre de facture saisies par le client";
            }

            return 0;
        }

        /// <summary>
        /// Loads the dossier by id and asks the business layer for its AVAC status; any exception
        /// gives false.
        /// </summary>
        public bool isDossierAVAC(long adrid)
        {
            try
            {
                var metier = new BRIDATOMetierDossier(cnx);
                var adr = metier.getDossier(adrid, false);

                return metier.IsDossierAVAC(adr);
            }
            catch (Exception e)
            {
                errDernierMessageErreur = e.Message;
            }

            return false;
        }
    }
}
