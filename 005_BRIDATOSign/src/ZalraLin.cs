using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using System.IO;
using Talvodor.Pdf;
using Talvodor.PdfSecure;
using Net.Pkcs11Interop.HighLevelAPI;
using BRIDATO.Sign.Enum;
using BRIDATO.Util;

namespace BRIDATO.Sign
{

    /// <summary>
    /// Classe représentant un certificat BRIDATO prêt à être utilisé pour signer
    /// L'implémentation BRIDATO est dépendante du middleware TOTALSIGN
    /// </summary>
    public abstract class BRIDATOCertificate
    {   
        /// <summary>
        /// Retourne si le certificat nécessite une authentification pour accéder à la clé privé
        /// </summary>
        /// <returns>Vrai le certificat nécessite une authentification sinon faux</returns>
        public abstract bool isNecessaryAuthentification();
        
        /// <summary>
        /// le nom du certificat
        /// </summary>
        public string name { get; internal set; }

        /// <summary>
        /// le thumbprint du certificat
        /// </summary>
        public string thumbprint { get; internal set; }

        /// <summary>
        /// le numéro de série du certificat
        /// </summary>
        public string serialNumber { get; internal set; }

        /// <summary>
        /// l'éditeur du certificat
        /// </summary>
        public string editor { get; internal set; }

        /// <summary>
        /// Surcharge de la méthode ToString() pour obtenir le nom du certificat
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// Classe permettant de fournir les certificats BRIDATO de type Software signature.
    /// Cette type de certificats ne requiert pas la necessité de disposer d'un middleware
    /// Pour utiliser le certificat les paramètres windows suffissent
    /// </summary>
    public class ZenleVanwareCertificate : BRIDATOCertificate
    {
        /// <summary>
        /// Retourne si le certificat nécessite une authentification pour accéder à la clé privée. 
        /// Le certificat BRIDATO ne nécessite pas une authentification
        /// Retourne toujours faux
        /// </summary>
        public override bool isNecessaryAuthentification()
        {
            return false;
        }
    }

    /// <summary>
    /// Classe abstracte permettant de fournir les certificats BRIDATO stocké en Hardware de type Souple ou Dure
    /// </summary>
    public abstract class BRIDATOHardWareCertificate : BRIDATOCertificate
    {
    }

    /// <summary>
    /// Certificat BRIDATO de type hardware dongle
    /// </summary>
    public sealed class BRIDATODongleCertificate : BRIDATOHardWareCertificate
    {
        /// <summary>
        /// Rétourne si le dongle nécessite une authentification pour accéder à la clé privée
        /// </summary>
        public override bool isNecessaryAuthentification()
        {
            return true;
        }
    }

    /// <summary>
    /// Classe permettant de connaître les fichiers documents à signer units à unite
    /// </summary>
    public class BRIDATOFileSign
    {
        /// <summary>
        /// représente le fichier d'entrée
        /// </summary>
        public FileInfo Filein;
        /// <summary>
        /// représente le fichier de sortie signé
        /// </summary>
        public FileInfo Fileout;
        /// <summary>
        /// Constructeur de fichier à signer
        /// </summary>
        /// <param name="filein">le fichier à signer</param>
        /// <param name="fileout">le fichier signé (previsionel)</param>
        public BRIDATOFileSign(FileInfo filein, FileInfo fileout)
        {
            Filein = filein;
            Fileout = fileout;
        }
    }

    /// <summary>
    /// Classe permettant de signer un document PDF avec n'importe quel certificat BRIDATO
    /// Cette classe gère aussi le dongle
    /// </summary>
    public class ZalraLin
    {
        /// <summary>
        /// Liste des middleware a mettre a jour en fonction des signatures et du certificat modifié
        /// </summary>
        private static List<BRIDATOMiddleWare> middleware;

        /// <summary>
        /// Liste permettant de stocker dans un tableau les certificats chargés
        /// </summary>
        private static List<BRIDATOCertificate> certificates;

        /// <summary>
        /// Définition d'une callback utilisé lorsque un certificat nécessiter d'être déverouillé
        /// </summary>
        /// <returns>un pin d'utilisation du certificat</returns>
        public delegate string demandePin();

        /// <summary>
        /// delgate permettant d'appeler la demande pin
        /// </summary>
        public static demandePin callbackdemandePin;

        /// <summary>
        /// Fabriques Pkcs11Interop (API 5.x) servant à charger les middleware
        /// </summary>
        internal static readonly Pkcs11InteropFactories factories = new Pkcs11InteropFactories();

        /// <summary>
        /// Constructeur de la classe ZalraLin
        /// </summary>
        public ZalraLin()
        {
            Secure.SetLicenseKey(BRIDATOCryptographie.BRIDATODecrypte("UEsFBgAAAAAAAAAAAAAAAAAAAAAAAAA=", false));
            middleware = new List<BRIDATOMiddleWare>();
            certificates = new List<BRIDATOCertificate>();


        }

        /// <summary>
        /// Méthode permettant de charger les middleware necessaire pour gérer les dongles.
        /// </summary>
        public void addMiddleWare(FileInfo middleWare, bool middleWareDefaut, string nom="")
        {
            BRIDATOMiddleWare nouveauMiddleWare = new BRIDATOMiddleWare(middleWare, middleWareDefaut,nom);
            nouveauMiddleWare.valideMiddleWare();
            middleware.Add(nouveauMiddleWare);                            
        }

        /// <summary>
        /// Permet de vider la liste de middleware
        /// </summary>
        public void videListeMiddleWare()
        {
            middleware = new List<BRIDATOMiddleWare>();
        }

        public static bool verifieMiddleWare(BRIDATOMiddleWare middleWare)
        {
            try {
                using (IPkcs11Library bibliotheque = factories.Pkcs11LibraryFactory.LoadPkcs11Library(factories, middleWare.middleware.FullName, Net.Pkcs11Interop.Common.AppType.MultiThreaded))
                {
                    return true;
                }
            }catch(Exception)
            {
            }
            return false;
        }


        /// <summary>
        /// Méthode permettant de récupérer les certificats disponibles dans le magasin windows "Certificats utilisateur- Personnel"
        /// et les certificats de type dongle disposant du middleware TOTALSIGN installé sur la machine
        /// </summary>
        /// <returns>un tableau d'BRIDATOCertificated</returns>
        public BRIDATOCertificate[] getCertificates()
        {
            try
            {
                //nettoyage certificates
                certificates.Clear();
                
                List<X509Certificate2> list = getCertificatesWindowsStore(BRIDATOEnumCertificateStore.PERSONNEL).ToList<X509Certificate2>();

                foreach (X509Certificate2 cert in list)
                {
                    try
                    {
                        System.Security.Cryptography.ICspAsymmetricAlgorithm ckey = cert.PrivateKey as System.Security.Cryptography.ICspAsymmetricAlgorithm;
                        if (ckey != null && ckey.CspKeyContainerInfo != null && !ckey.CspKeyContainerInfo.HardwareDevice)
                        {   ZenleVanwareCertificate cSoftware = new ZenleVanwareCertificate();

                            cSoftware.name = cert.GetNameInfo(X509NameType.DnsName, false);
                            cSoftware.thumbprint = cert.Thumbprint;
                            cSoftware.serialNumber = cert.SerialNumber;

                            certificates.Add(cSoftware);
                        }
                    }
                    catch (CryptographicException)
                    {
                    }

                }

                //Spécific Dongle
                if (middleware.Count > 0)
                {
                    List<Certificate> certificatesdongle = new List<Certificate>();

                    //token require for search certificate
                    List<IObjectAttribute> certSearchTemplate = new List<IObjectAttribute>();
                    certSearchTemplate.Add(factories.ObjectAttributeFactory.Create(Net.Pkcs11Interop.Common.CKA.CKA_CLASS, Net.Pkcs11Interop.Common.CKO.CKO_CERTIFICATE));
                    certSearchTemplate.Add(factories.ObjectAttributeFactory.Create(Net.Pkcs11Interop.Common.CKA.CKA_TOKEN, true));
                    certSearchTemplate.Add(factories.ObjectAttributeFactory.Create(Net.Pkcs11Interop.Common.CKA.CKA_CERTIFICATE_TYPE, Net.Pkcs11Interop.Common.CKC.CKC_X_509));

                    List<Net.Pkcs11Interop.Common.CKA> certAttributes = new List<Net.Pkcs11Interop.Common.CKA>();

                    certAttributes.Add(Net.Pkcs11Interop.Common.CKA.CKA_ID);
                    certAttributes.Add(Net.Pkcs11Interop.Common.CKA.CKA_LABEL);
                    certAttributes.Add(Net.Pkcs11Interop.Common.CKA.CKA_VALUE);



                    //certif dispo in middlewares
                    foreach (var m in middleware)
                    {
                        using (IPkcs11Library pkcs11 = factories.Pkcs11LibraryFactory.LoadPkcs11Library(factories, m.middleware.FullName, Net.Pkcs11Interop.Common.AppType.MultiThreaded))
                        {
                            List<ISlot> slots = pkcs11.GetSlotList(Net.Pkcs11Interop.Common.SlotsType.WithTokenPresent);
                            foreach (ISlot slot in slots)
                            {
                                try {
                                    if (slot.GetTokenInfo() != null) 
                                    {
                                        ISlotInfo slotInfo = slot.GetSlotInfo();
                                        if (slotInfo != null)
                                        {
                                            if (slotInfo.SlotFlags.TokenPresent)
                                            {
                                                certificatesdongle.AddRange(getPublicCertificatesDongle(slot, certSearchTemplate, certAttributes));
                                            }
                                        }
                                    }

                                }catch(Net.Pkcs11Interop.Common.Pkcs11Exception)
                                {
                                }
                            }                            
                            pkcs11.Dispose();
                        }

                    }                   

                    //affiche to user the dongle keys
                    foreach (Certificate itm in certificatesdongle)
                    {
                        foreach (X509Certificate2 cert in list)
                        {
                            if (itm.thumbPrint == cert.Thumbprint)
                            {
                                BRIDATODongleCertificate cDongle = new BRIDATODongleCertificate();

                                cDongle.thumbprint = cert.Thumbprint;
                                cDongle.name = string.IsNullOrEmpty(cert.FriendlyName) ? itm.Label : cert.FriendlyName;
                                cDongle.serialNumber = cert.SerialNumber;

                                certificates.Add(cDongle);
                            }
                        }
                    }                     
                }
                
                return certificates.ToArray<BRIDATOCertificate>();
            }
            catch (Exception)
            {
                return null;
            }
             
        }

        internal List<Certificate> getPublicCertificatesDongle(ISlot slot, List<IObjectAttribute> certSearchTemplate, List<Net.Pkcs11Interop.Common.CKA> certAttributes)
        {
            List<Certificate> publicCertList = new List<Certificate>();

            using (ISession session = slot.OpenSession(Net.Pkcs11Interop.Common.SessionType.ReadOnly))
            {
                if (session != null)
                { 
                    // Find matching certificates
                    foreach (IObjectHandle objectHandle in session.FindAllObjects(certSearchTemplate))
                    {
                        // Read attributes of found objects
                        List<IObjectAttribute> certAttrs = session.GetAttributeValue(objectHandle, certAttributes);
                        // Convert binary ID to more user friendly hex string
                        string certId = Net.Pkcs11Interop.Common.ConvertUtils.BytesToHexString(certAttrs[0].GetValueAsByteArray());

                        // Convert binary label to UTF-8 encoded string
                        string certLabel = certAttrs[1].GetValueAsString();

                        // Get binary certificate value
                        byte[] certValue = certAttrs[2].GetValueAsByteArray();

                        // Create .NET certificate object and add it the list of public certificates on token
                        Certificate publicCert = new Certificate(certId, certLabel, certValue);
                        publicCertList.Add(publicCert);
                    }
                }
            }

            return publicCertList;
        }

        internal X509Certificate2[] getCertificatesWindowsStore(BRIDATOEnumCertificateStore typestore)
        {
            X509Store store;
            // StoreName.My : magasin personnel, "MY" sous Windows et "My" sous Mono (la casse y compte)
            switch(typestore)
            {
                case BRIDATOEnumCertificateStore.PERSONNEL:
                    store = new X509Store(StoreName.My);
                    break;
                case BRIDATOEnumCertificateStore.AUTORITE_CERTIFICATION:
                    store = new X509Store("CA");
                    break;
                case BRIDATOEnumCertificateStore.AUTORITE_CONFIANCE:
                    store = new X509Store("ROOT");
                    break;
                default:
                    store = new X509Store(StoreName.My);
                    break;
            }

            store.Open(OpenFlags.ReadOnly);
            List<X509Certificate2> list = new List<X509Certificate2>();
                                    
            foreach (X509Certificate2 cert in store.Certificates)
            {
                if (!string.IsNullOrEmpty(cert.Thumbprint))
                {
                    list.Add(cert);
                }
            }

            return list.ToArray<X509Certificate2>();    
        }

        /// <summary>
        /// METHODE OBSOLETE UTILISER signeDocuments(BRIDATOFileSign[] files , ZalraLinParam param)
        /// Méthode de signeDocumentalité d'un document PDF
        /// sur le terminal d'un agent en fonction des paramètres
        /// </summary>
        /// <param name="fileIn">le fichier d'entré care il est agger d'une signature de type Approbation</param>
        /// <param name="fileOut">le fichier signé</param>
        /// <param name="param">la structure contenant les informations pour signer</param>
        [Obsolete("signeDocument is deprecated, please use signeDocuments instead.")]

        public void signeDocument(FileInfo fileIn, FileInfo fileOut, ZalraLinParam param)
        {
            try
            {
                if (fileIn == null || !fileIn.Exists)
                {
                    throw new Exception("Le fichier " + fileIn?.FullName + " n'existe pas ou n'est pas definit");
                }

                if (string.IsNullOrEmpty(param.certificate.thumbprint))
                {
                    throw new Exception("Un empreinte de signature est obligatoire pour signer");
                }


                using (Secure secure = new Secure())
                {

                    if (!secure.Open(fileIn.FullName, param.owner))
                    {
                        throw new Exception("Error when opening to sign document :" + fileIn.Name + " --> " + secure.ErrorMessage);
                    }

                    using (Signature signature = new Signature())
                    {
                        // Verification du champs mot de passe de la clé
                        if (param.certificate.isNecessaryAuthentification()) {
                            if (param.pinParam != null)
                            {
                                if (string.IsNullOrEmpty(param.pinParam.pin))
                                {
                                    param.pinParam.pin = lanceDemandePin();
                                    if (string.IsNullOrEmpty(param.pinParam.pin))
                                    {
                                        throw new Exception("Un code Pin est obligatoire pour éffectuer une signature de document.");
                                    }
                                }

                            }
                            else
                            {
                                throw new Exception( "Un code Pin est obligatoire pour éffectuer une signature de document.");
                            }
                        }

                        //Add the tumbprint key
                        signature.SignerFingerprintStr = param.certificate.thumbprint;

                        if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                        {
                            signature.Provider = middleware[0].middleware.FullName + ";;" + param.pinParam.pin;
                            signature.EmbedRevocationInfo = false;
                            secure.BeginSession(signature.Provider);

                        }
                        //Si on veut modifier la date
                        if (param.timeSignParam != null) { signature.Date = param.timeSignParam.datetime.ToString("\"D:\"yyyyMMddHHmmss"); }
                        //Verification du champs tampon
                        if (param.stampParam != null)
                        {
#pragma warning disable 618
                            XDocument xdocument = param.stampParam.getXmlstamp();

                            if (xdocument != null)
                            {
                                FileInfo fileXml = BRIDATOFile.getFichierTemporaire();

                                string filename = Path.ChangeExtension(fileXml.FullName, ".xml");

                                // getFichierTemporaire (006) ne crée pas le fichier : créé ici avant d'être renommé en .xml
                                fileXml.Create().Close();
                                fileXml.Refresh();

                                File.Move(fileXml.FullName, filename);

                                if (fileXml.Exists)
                                {
                                    FileInfo fxml = new FileInfo(filename);
                                    if (fxml.Exists)
                                    {
                                        xdocument.Save(fxml.FullName);
                                        secure.AddStamps(fxml.FullName);
                                    }
                                }
                            }
#pragma warning restore 618
                        }

                        //Affect the type of signature
                        if (param.type == BRIDATOEnumSignature.CERTIFICATION)
                        {
                            secure.AddDocMDPSignature(signature, 2);
                        }
                        else
                        {
                            secure.AddSignature(signature);
                        }
                        //Save document
                        if (!secure.SaveAs(fileOut.FullName, "", param.owner, unchecked((PDFPermission)(-1)), 0x80, "", ""))
                        {
                            if ((int)secure.ErrorCode == -1978466046)
                            {
                                throw new Exception("Error when trying to sign document :" + fileIn.Name + " --> Le code pin de la clé n'est pas valide ou " + secure.ErrorMessage);
                            }
                            else
                            {
                                throw new Exception("Error when trying to sign document :" + fileIn.Name + " --> " + secure.ErrorMessage);
                            }
                        }

                        

                    }
                    secure.Close();
                    secure.EndSession();
                    Secure.Terminate();

                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

        }


       

        /// <summary>
        /// Méthode de signature d'un document PDF
        /// sur le terminal d'un agent en fonction des paramètres
        /// </summary>
        /// <param name="files">les fichiers à signer et leurs fichiers signés</param>
        /// <param name="param">la structure contenant les informations pour signer</param>
        public void signeDocuments(BRIDATOFileSign[] files, ZalraLinParam param)
        {
            try
            {
                using (Secure secure = new Secure())
                {   
                    //Verification du champs tape mot de passe
                    if (param.certificate.isNecessaryAuthentification())
                    {
                        if (param.pinParam != null) { 
                            if (string.IsNullOrEmpty(param.pinParam.pin))
                            {

                                param.pinParam.pin = lanceDemandePin();
                                if (string.IsNullOrEmpty(param.pinParam.pin))
                                {
                                    throw new Exception("Un code Pin est obligatoire pour éffectuer une signature de document.");
                                }
                            }

                        }
                        else
                        {
                            throw new Exception("Un code Pin est obligatoire pour éffectuer une signature de document.");
                        }
                    }

                   

                


                    foreach (BRIDATOFileSign file in files)
                    {
                        if (file.Filein == null || !file.Filein.Exists)
                        {
                            throw new Exception("Le fichier " + file.Filein?.FullName + " n'existe pas ou n'est pas definit");
                        }

                        if (string.IsNullOrEmpty(param.certificate.thumbprint))
                        {
                            throw new Exception("Un empreinte de signature est obligatoire pour signer");
                        }

                        using (Signature signature = new Signature())
                        {
                            if (!secure.Open(file.Filein.FullName, param.owner))
                            {
                                throw new Exception(string.Format("Erreur lors de l'ouverture du document {0}: {1}", file.Filein.FullName, secure.ErrorMessage));
                            }

                            
                            //Add the tumbprint key
                            signature.SignerFingerprintStr = param.certificate.thumbprint;
                            //set the middleware filename
                            if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                            {
                                signature.EmbedRevocationInfo = false;
                            }
                            //Si on veut modifier la date
                            if (param.timeSignParam != null) { signature.Date = param.timeSignParam.datetime.ToString("\"D:\"yyyyMMddHHmmss"); }
                            //Verification du champs tampon
                            if (param.stampParam != null)
                            {
#pragma warning disable 618
                                FileInfo fxml = param.stampParam.getXmlFileStamp();
                                if (fxml != null && fxml.Exists)
                                {
                                    secure.AddStamps(fxml.FullName);
                                }
#pragma warning restore 618
                            }

                            //Affect the type of signature
                            if (param.type == BRIDATOEnumSignature.CERTIFICATION)
                            {
                                secure.AddDocMDPSignature(signature, 2);
                            }
                            else
                            {
                                secure.AddSignature(signature);
                            }

                            if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                            {
                                signature.Provider = middleware[0].middleware.FullName + ";;" + param.pinParam.pin;
                                signature.EmbedRevocationInfo = false;
                                secure.BeginSession(signature.Provider);

                            }

                            
                            //Save document
                            try
                            {

                                if (!secure.SaveAs(file.Fileout.FullName, "", param.owner, unchecked((PDFPermission)(-1)), 0x80, "", ""))
                                {
                                    if ((int)secure.ErrorCode == -1978466046)
                                    {
                                        throw new Exception("Error when trying to sign document :" + file.Filein.Name + " --> Le code pin de la clé n'est pas valide ou " + secure.ErrorMessage);
                                    }
                                    else
                                    {
                                        throw new Exception("Error when trying to sign document :" + file.Filein.Name + " --> " + secure.ErrorMessage);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                throw e;
                            }
                            finally
                            {

                                if (param.certificate.GetType() == typeof(BRIDATODongleCertificate))
                                {
                                    secure.EndSession();
                                }
                                secure.Close();
                            }
                        }
                    }
                }
                return;

            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
                throw e;
            }
            finally
            {
                Secure.Terminate();
            }
        }

        /// <summary>
        /// Méthode permettant de vérifié le type de signature d'un document
        /// </summary>
        /// <param name="sNomFic">le fichier à vérifier</param>
        public bool typeofSignature(string sNomFic)
        {
            Secure secure = new Secure();
            secure.Open(sNomFic, "");

            return true;

            

        }

        /// <summary>
        /// Méthode permettant d'appeler la methode de demande pin suite auquelle l'appelant rendra le pin de déverouillage
        /// </summary>
        public string lanceDemandePin()
        {
            try
            {
                if (callbackdemandePin != null) { return callbackdemandePin(); }
                return "";
            }
            catch (Exception)
            {
                throw new Exception("Erreur lors de l'appel de demande de code pin\r\n");
            }
        }



    }

    /// <summary>
    /// Classe manipulant les middleware pour permettre l'utilisation des dongles
    /// </summary>
    public class BRIDATOMiddleWare
    {
        /// <summary>
        /// représente le nom du middleware
        /// </summary>
        public string nom { get; set; }
        /// <summary>
        /// représente le fichier du middleware à charger
        /// </summary>
        public FileInfo middleware { get; set; }
        /// <summary>
        /// Définit si c'est le middleware par défaut
        /// </summary>
        public bool bDefault { get; set; }

        public BRIDATOMiddleWare(FileInfo file, bool middleDefaut, string nom)
        {
            this.nom = nom;
            this.middleware = file;
            this.bDefault = middleDefaut;
        }
        /// <summary>
        /// Valide qu'un fichier soit un middleware utilisable
        /// </summary>
        internal void valideMiddleWare()
        {
            try
            {
                //Load Dll and check that the middleware is good
                using (IPkcs11Library pkcs11Library = ZalraLin.factories.Pkcs11LibraryFactory.LoadPkcs11Library(ZalraLin.factories, middleware.FullName, Net.Pkcs11Interop.Common.AppType.MultiThreaded))
                {
                    pkcs11Library.Dispose();
                }

            }
            catch (Exception)
            {
                throw new Exception("Impossible de charger :" + middleware.Name + ". Le fichier n'existe pas ou n'est pas un middleware valide");
            }
        }
    }



    /// <summary>
    /// Classe mère contenant les paramètres de signature
    /// </summary>
    public class ZalraLinParam
    {
        internal BRIDATOCertificate certificate;
        internal BRIDATOEnumSignature type;
        internal BRIDATOPinParam pinParam;
        internal BRIDATOStampParam stampParam;
        internal BRIDATOTimeSignParam timeSignParam;
        internal string owner = "";
        internal string mdpUser="";

        public ZalraLinParam(BRIDATOCertificate certificate)
        {
            this.certificate = certificate;
        }

        public void setParamType(BRIDATOEnumSignature type)
        {
            this.type = type;
        }

        public void setParamPin(string codepin, DateTime datevalide)
        {
            this.pinParam = new BRIDATOPinParam(codepin, datevalide);
        }

        public void setStamp(FileInfo image, int[] pages, BRIDATOEnumRelativePosition relativePosition, float largeur, float hauteur)
        {
            if (largeur > 0 && hauteur > 0 && image.Exists) { 
                this.stampParam = new BRIDATOStampParam(image, pages, relativePosition, largeur, hauteur);
            }
        }

        public void setStamp(FileInfo image, BRIDATOEnumPagination type, BRIDATOEnumRelativePosition relativePosition, float largeur, float hauteur)
        {
            if (largeur > 0 && hauteur > 0 && image.Exists)
            {
                this.stampParam = new BRIDATOStampParam(image, type, relativePosition, largeur, hauteur);
            }
        }

        public void setOwnerPass(string owner)
        {
            this.owner = owner;
        }

        public void setUserPass(string userPass)
        {
            mdpUser = userPass;
        }

        public void setTimeSign(DateTime datetime)
        {
            timeSignParam = new BRIDATOTimeSignParam(datetime);
        }

    }

    /// <summary>
    /// Paramétrage optionnel du Pin
    /// </summary>
    class BRIDATOPinParam
    {
        internal string pin;
        internal DateTime validite = DateTime.MaxValue;

        internal BRIDATOPinParam() { }

        internal BRIDATOPinParam(string codepin, DateTime? datevalidite = null)
        {
            this.pin = codepin;
            if (datevalidite != null) { this.validite = datevalidite.Value; }
        }
    }

    /// <summary>
    /// Paramétrage optionnel du Tampon
    /// </summary>
    class BRIDATOStampParam
    {
        internal BRIDATOEnumPagination type;

        internal BRIDATOEnumRelativePosition relativePosition;

        internal FileInfo image;

        internal BRIDATOStampTaille taille;

        internal int[] pages;

        internal BRIDATOStampParam(FileInfo image, int[] pages, BRIDATOEnumRelativePosition relativePosition, float largeur, float hauteur)
        {
            this.image = image;
            this.taille = new BRIDATOStampTaille(largeur, hauteur);
            this.pages = pages;
            this.relativePosition = relativePosition;
            this.type = BRIDATOEnumPagination.PERSO;
        }

        internal BRIDATOStampParam(FileInfo image, BRIDATOEnumPagination type, BRIDATOEnumRelativePosition relativePosition, float largeur, float hauteur)
        {
            this.image = image;
            this.taille = new BRIDATOStampTaille(largeur, hauteur);
            this.relativePosition = relativePosition;
            this.type = type;
        }

        [Obsolete("getXmlstamp is deprecated, please use getXmlFileStamp instead.")]
        internal XDocument getXmlstamp()
        {
            XDocument xdocument = null;
            try
            {
                String position = "0 -10";
                String alignement = "";

                string pagenumber = "";

                switch (type)
                {
                    case BRIDATOEnumPagination.FIRST:
                        pagenumber = "first";
                        break;
                    case BRIDATOEnumPagination.LAST:
                        pagenumber = "last";
                        break;
                    case BRIDATOEnumPagination.ALL:
                        pagenumber = "all";
                        break;
                    case BRIDATOEnumPagination.PERSO:
                        if (pages.Count() > 0)
                        {
                            pagenumber = string.Join(",", pages);
                        }
                        break;
                }


                switch (relativePosition)
                {
                    case BRIDATOEnumRelativePosition.HAUT_GAUCHE:
                        position = "10 -10";
                        break;
                    case BRIDATOEnumRelativePosition.HAUT_DROITE:
                        position = "-10 -10";
                        break;
                    case BRIDATOEnumRelativePosition.BAS_GAUCHE:
                        position = "10 10";
                        break;
                    case BRIDATOEnumRelativePosition.BAS_DROITE:
                        position = "-10 10";
                        break;
                    case BRIDATOEnumRelativePosition.HAUT_CENTRE:
                        position = "-10 -10";
                        alignement = "center";
                        break;
                    case BRIDATOEnumRelativePosition.BAS_CENTRE:
                        position = "10 10";
                        alignement = "center";
                        break;
                    case BRIDATOEnumRelativePosition.MILLIEU_DROITE:
                    case BRIDATOEnumRelativePosition.MILLIEU_GAUCHE:
                        alignement = "middle";
                        break;
                    case BRIDATOEnumRelativePosition.MILLIEU_CENTRE:
                        alignement = "center middle";
                        break;
                }

                if (!String.IsNullOrEmpty(pagenumber))
                {
                    XNamespace aw = "http://www.talvodor.com/pdfstamp/";

                    xdocument = new XDocument(new XDeclaration("1.0", "utf-8", "true"),
                    new XElement(aw + "pdfstamp",
                    new XAttribute("xmlns", "http://www.talvodor.com/pdfstamp/"),
                        new XElement(aw + "stamp",
                        new XAttribute("page", pagenumber),
                        new XAttribute("relativepos", position.ToString()),
                        new XAttribute("align", alignement),
                        new XElement(aw + "image",
                        new XAttribute("rect", "0 0 " + taille.largeur.ToString() + " " + taille.hauteur.ToString()),
                        new XAttribute("filename", image.FullName))))
                    );
                }

                return xdocument;
            }
            catch (System.Xml.XmlException)
            {
                return xdocument;
            }
        }

        internal FileInfo getXmlFileStamp()
        {
#pragma warning disable 618
            XDocument xdocument = this.getXmlstamp();
#pragma warning restore 618
            if (xdocument != null)
            {
                FileInfo fileXml = BRIDATOFile.getFichierTemporaire();

                string filename = Path.ChangeExtension(fileXml.FullName, ".xml");

                // getFichierTemporaire (006) ne crée pas le fichier : créé ici avant d'être renommé en .xml
                fileXml.Create().Close();
                fileXml.Refresh();

                File.Move(fileXml.FullName, filename);

                if (fileXml.Exists)
                {
                   FileInfo fxml = new FileInfo(filename);
                   if (fxml.Exists) { xdocument.Save(fxml.FullName); return fxml; }
                }
            }
            return null;
        }


    }

    class BRIDATOTimeSignParam
    {
        internal DateTime datetime;

        internal BRIDATOTimeSignParam(DateTime datetime)
        {
            this.datetime = datetime;
        }

    }

    class BRIDATOStampTaille
    {
        internal float largeur;
        internal float hauteur;

        internal BRIDATOStampTaille(float largeur, float hauteur)
        {
            this.largeur = largeur;
            this.hauteur = hauteur;
        }
    }
}
