/*
 * Drives ZalraLin signing in stages: middleware setup, certificate lookup, parameter setup, then
 * queuing and signing files. definiParamEmpreinte must come first among the parameter setters,
 * because it builds a fresh ZalraLinParam from the matching certificate. Every other definiParam*
 * method writes into that object, and while it is null they fail into errmsg. ajouteDocument
 * collects source/destination pairs in files, and signeDocuments passes them all, with the current
 * param, in one call. The nested middleware type and the static isInterop only probe a middleware
 * library and leave the ZalraLin instance unchanged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

using BRIDATO.Sign;
using BRIDATO.Sign.Enum;
using BRIDATO.Util;

namespace ProxyWdl
{
    /// <summary>
    /// Wraps ZalraLin for a front end that cannot catch exceptions: each public call clears
    /// errmsg/errmsgComplet first and reports failure there, so callers must read errmsg after
    /// every call.
    /// </summary>
    public class ProxySign : ProxyBase
    {
        public string errmsg = "";
        public string errmsgComplet = "";

        /// <summary>
        /// Created once in the constructor and shared by every call. It holds the middleware list
        /// that utiliseMiddleware and resetMiddleWare edit, and it supplies the certificates read
        /// by the recupere* methods and definiParamEmpreinte.
        /// </summary>
        ZalraLin sign = null;
        /// <summary>
        /// Stays null until definiParamEmpreinte finds a certificate. Each later match replaces it
        /// with a new object, discarding any PIN, stamp, timestamp or passwords set before.
        /// </summary>
        ZalraLinParam param = null;
        /// <summary>
        /// Built up by ajouteDocument and cleared after a successful signeDocuments, so each batch
        /// is signed only once on the same instance.
        /// </summary>
        List<BRIDATOFileSign> files = null;
        List<BRIDATOProxyMiddleware> middleWares = null;

		public ProxySign()
        {
			this.sign = new ZalraLin();
        }

        /// <summary>
        /// Plain description of one middleware: display name, library path and default flag.
        /// isInterop probes it without adding it to any ZalraLin list.
        /// </summary>
        public class BRIDATOProxyMiddleware
        {
            public string nom { get; set; }
            public string path { get; set; }
            public bool bDefault { get; set; }
			
            public BRIDATOProxyMiddleware()
            {
            }

            public BRIDATOProxyMiddleware(string path, bool bDefault, string nom)
            {
                this.nom = nom;
                this.path = path;
                this.bDefault = bDefault;
            }

            public bool isInterop()
            {
                try
                {
                    // The stored bDefault is not passed; the probe always uses false. Any
                    // exception, such as one from FileInfo on an invalid path, turns into a false
                    // result.
                    return ZalraLin.verifieMiddleWare(new BRIDATOMiddleWare(new FileInfo(this.path), false, this.nom));
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Same probe as the nested type's isInterop, but built from raw arguments, so a caller can
        /// test a library before choosing it with utiliseMiddleware.
        /// </summary>
        public static Boolean isInterop(string path, string nom)
        {
            try
            {
                return ZalraLin.verifieMiddleWare(new BRIDATOMiddleWare(new FileInfo(path), false, nom));
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Neither this method nor resetMiddleWare calls raz or catches, so an exception here
        /// reaches the caller directly instead of landing in errmsg.
        /// </summary>
        public void utiliseMiddleware(string path, bool isDefault, string nom)
        {
            // Clearing first means a second call replaces the earlier choice instead of adding to
            // it.
            this.sign.videListeMiddleWare();
            this.sign.addMiddleWare(new FileInfo(path), isDefault, nom);
        }

        public void resetMiddleWare()
        {
            this.sign.videListeMiddleWare();
        }

        /// << Recupere la liste des certificats
        public BRIDATOCertificate[] recupereCertificats()
        {
            raz();
            try
            {
                // On failure returns null, with errmsg set and errmsgComplet holding the exception
                // message.
                return this.sign.getCertificates();
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la récuperation des certifiats de signature ";
                this.errmsgComplet = x.Message;
                return null;
            }
        }
		
        public BRIDATOCertificate[] recupereCertificatsLogiciels()
        {
            raz();
            try
            {
                // Filters on the full name of each object's runtime type, so only instances of
                // exactly that class match, not subclasses. Any failure returns null.
                return this.sign.getCertificates().Where(X => X.GetType().ToString() == "BRIDATO.Sign.ZenleVanwareCertificate").ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public BRIDATOCertificate[] recupereCertificatsDongles()
        {
            raz();
            try
            {
                // Same exact-type filter as recupereCertificatsLogiciels, applied to the dongle
                // certificate class.
                return this.sign.getCertificates().Where(X => X.GetType().ToString() == "BRIDATO.Sign.BRIDATODongleCertificate").ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void definiParamType(BRIDATOEnumSignature type)
        {
            raz();
            try
            {
                // While param is still null, that is before definiParamEmpreinte has matched a
                // certificate, this throws and the failure is reported through errmsg. The same
                // holds for every setter below.
                this.param.setParamType(type);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition des paramètres de type de signature (signature, certification)";
                this.errmsgComplet = x.Message;
            }
        }

        public void definiParamEmpreinte(string empreinte)
        {
            raz();
            try
            {
                // A null or empty thumbprint is ignored: no error is set and param keeps its
                // current value.
                if (!string.IsNullOrEmpty(empreinte))
                {
                    // The thumbprint comparison is ordinal string equality, so a difference in
                    // case or spacing makes the lookup miss. If several certificates share a
                    // thumbprint, the first one wins.
                    BRIDATOCertificate cert = this.sign.getCertificates().Where(T => T.thumbprint == empreinte).FirstOrDefault();

                    if (cert != null)
                    {
                        // A fresh parameter object replaces any earlier one, so the other
                        // definiParam* setters must be called after this one.
                        this.param = new ZalraLinParam(cert);
                    }
                    else
                    {
                        // Only errmsg is set here; errmsgComplet stays empty because no exception
                        // occurred.
                        this.errmsg = "Erreur lors de la definition du parametre d'empreinte, une empreinte est obligatoire pour éffectuer une signature";
                    }
                }
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition du certificat de signature";
                this.errmsgComplet = x.Message;
            }
        }

        public void definiParamPin(string codepin, string datevalide)
        {
            raz();
            try
            {
                // An empty validity date falls back to the literal 99991231, which is read below
                // in YYYYMMDD form.
                if (string.IsNullOrEmpty(datevalide))
                    datevalide = "99991231";

                // Any other value must follow YYYYMMDD. If the conversion throws, its message ends
                // up in errmsgComplet.
                this.param.setParamPin(codepin, BRIDATODate.DateChaineVersDateTime(datevalide, BRIDATODate.Format.YYYYMMDD));
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition des paramètres de signature du code pin";
                this.errmsgComplet = x.Message;
            }
        }

        public void definiParamTamponVisuelPages(string pathImage, int[] pages, BRIDATOEnumRelativePosition position, float largeur, float hauteur)
        {
            raz();
            try
            {
                FileInfo file = new FileInfo(pathImage);
                if (!file.Exists)
                {
                    this.errmsg = "Erreur lors de la definition des paramètres de signature l'image n'existe pas " + pathImage;
                }
                // A null pages array makes Count() throw, and the catch below reports it.
                if (pages.Count() == 0)
                {
                    this.errmsg = "Erreur lors de la definition des paramètres de signature aucune pages n'est definie pour l'image " + pathImage;
                }

                // Here pages lists explicit page numbers, whereas definiParamTamponVisuel picks
                // pages through a pagination type. largeur and hauteur are passed to setStamp
                // unchanged.
                this.param.setStamp(file, pages, position, largeur, hauteur);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition des paramètres de signature visuel";
                this.errmsgComplet = x.Message;
            }
        }

        public void definiParamTamponVisuel(string pathImage, BRIDATOEnumPagination typePagination, BRIDATOEnumRelativePosition position, float largeur, float hauteur)
        {
            raz();
            try
            {
                FileInfo file = new FileInfo(pathImage);
                if (!file.Exists)
                {
                    this.errmsg = "Erreur lors de la definition des paramètres de signature l'image n'existe pas " + pathImage;
                }

                this.param.setStamp(file, typePagination, position, largeur, hauteur);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition des paramètres de signature visuel";
                this.errmsgComplet = x.Message;
            }
        }

        public void definiParamHorodatage(string dateheure)
        {
            raz();
            try
            {
                // dateheure must hold fourteen digits in YYYYMMDDHHMMSS order.
                this.param.setTimeSign(BRIDATODate.DateChaineVersDateTime(dateheure, BRIDATODate.Format.YYYYMMDDHHMMSS));
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition du paramètres d'horodatage";
                this.errmsgComplet = x.Message;
            }
        }
        

        public void definiParamOwner(string motDePasseOwner)
        {
            raz();
            try
            {
                this.param.setOwnerPass(motDePasseOwner);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition du paramètres de mot de passe owner";
                this.errmsgComplet = x.Message;
            }
        }

        public void definiParamUser(string motDePasseUser)
        {
            raz();
            try
            {
                this.param.setUserPass(motDePasseUser);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition du paramètres de mot de passe user";
                this.errmsgComplet = x.Message;
            }
        }

        [Obsolete("signeDocument is deprecated, please use signeDocuments instead.")]
        public void signeDocument(string fileSource, string fileDestination)
        {
            raz();
            try
            {
                FileInfo file = new FileInfo(fileSource);
                if (!file.Exists)
                {
                    this.errmsg = "Erreur lors de la definition des paramètres de signature le fichier source n'existe pas " + fileSource;
                }
                
                FileInfo destination = new FileInfo(fileDestination);
                this.sign.signeDocument(file, destination, this.param);

            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition du paramètres de mot de passe owner";
                this.errmsgComplet = x.Message;
            }
        }

        /// <summary>
        /// Queues one source/destination pair; nothing is signed until signeDocuments. No duplicate
        /// check is made, so the same pair can be queued twice.
        /// </summary>
        public void ajouteDocument(string fileSource, string fileDestination)
        {
            raz();
            FileInfo file = null;
            FileInfo destination = null;
            try
            {
                file = new FileInfo(fileSource);
                if (!file.Exists)
                {
                    this.errmsg = "Erreur lors de la definition des paramètres de signature le fichier source n'existe pas ";
                }
                else if (string.IsNullOrEmpty(fileDestination))
                {
                    this.errmsg = "Erreur lors de la definition des paramètres de signature le fichier destination n'est pas définit"+ fileDestination;
                }
                else
                {
                    destination = new FileInfo(fileDestination);

                    // The queue is created on the first successful add.
                    if (this.files == null)
                    {
                        this.files = new List<BRIDATOFileSign>();
                    }

                    this.files.Add(new BRIDATOFileSign(file, destination));
                }
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition du paramètres de mot de passe owner";
                this.errmsgComplet = x.Message;
            }
        }

        public void signeDocuments()
        {
            raz();
            try
            {
                if (this.files != null && this.files.Count() > 0)
                {
                    // All queued files are signed in one call with the current param; the queue is
                    // cleared once signing succeeds.
                    this.sign.signeDocuments(this.files.ToArray(), this.param);
                    this.files.Clear();
                }
                else
                {
                    // A null or empty queue, including right after a successful batch, is reported
                    // as an error rather than treated as a no-op.
                    this.errmsg = "Erreur aucun document à signer n'est présent.";
                }
            }
            catch (Exception x)
            {
                // On failure the queue is kept, so a retry after correcting the parameters signs
                // the same files again.
                this.errmsg = "Erreur lors de la signature du document";
                this.errmsgComplet = x.Message;
            }
        }

        /// <summary>
        /// Called at the start of each public method that reports errors, so errmsg describes only
        /// the latest such call.
        /// </summary>
        private void raz()
        {
            this.errmsg = "";
            this.errmsgComplet = "";
        }
    }
}
