// Stand-in for the legacy vendor assembly Talvodor.PdfSecure (classes Secure and Signature), which
// has no source here. PDFsharp (NuGet) reads the signature fields and their DocMDP permission, and
// signs: the certificate is taken from the X.509 store by its fingerprint and the CMS signature is
// made with BouncyCastle. Only the members PribeVia (020) and ZalraLin (005) call.
// Not done by this stand-in: visual stamps (AddStamps keeps the file only) and signing through a
// PKCS#11 provider (Signature.Provider / BeginSession): SaveAs then fails with a message.
// SetLicenseKey refuses every key (no licence is made).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509.Store;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;
using Talvodor.Pdf;

namespace Talvodor.PdfSecure
{
    public class Signature : IDisposable
    {
        public string SignerFingerprintStr { get; set; }
        public string Provider { get; set; }
        public bool EmbedRevocationInfo { get; set; } = true;
        /// <summary>Date au format PDF "D:yyyyMMddHHmmss".</summary>
        public string Date { get; set; }
        /// <summary>Permission DocMDP (1 à 3) d'une signature de certification, 0 sinon.</summary>
        public int DocMdpPermissions { get; set; }
        public string Name { get; set; }

        public void Dispose() { }
    }

    public class Secure : IDisposable
    {
        private PdfDocument document;
        private Signature signatureAAjouter;
        private string session;

        public PDFErrorCode ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; } = "";

        public static bool SetLicenseKey(string licenseKey)
        {
            return false;
        }

        public static void Terminate() { }

        public bool Open(string fileName, string password)
        {
            return Ouvre(() => PdfReader.Open(fileName, password ?? "", PdfDocumentOpenMode.Modify));
        }

        public bool OpenStream(Stream stream, string password)
        {
            return Ouvre(() => PdfReader.Open(stream, password ?? "", PdfDocumentOpenMode.Modify));
        }

        /// <summary>La signature d'index <paramref name="index" /> du document, null s'il n'y en a pas.</summary>
        public Signature GetSignature(int index)
        {
            var champs = new List<PdfDictionary>();
            var acroForm = document?.Internals.Catalog.Elements.GetDictionary("/AcroForm");
            ChampsSignes(acroForm?.Elements.GetArray("/Fields"), null, champs);
            if (index < 0 || index >= champs.Count)
                return null;
            var valeur = champs[index].Elements.GetDictionary("/V");
            return new Signature { Name = champs[index].Elements.GetString("/T"), DocMdpPermissions = PermissionDocMdp(valeur) };
        }

        public bool AddSignature(Signature signature)
        {
            signatureAAjouter = signature;
            return true;
        }

        public bool AddDocMDPSignature(Signature signature, int permissions)
        {
            signature.DocMdpPermissions = permissions;
            signatureAAjouter = signature;
            return true;
        }

        /// <summary>Le tampon visuel n'est pas rendu par ce stand-in.</summary>
        public bool AddStamps(string stampFile)
        {
            return File.Exists(stampFile);
        }

        public bool BeginSession(string provider)
        {
            session = provider;
            return false;
        }

        public bool EndSession()
        {
            session = null;
            return true;
        }

        public bool SaveAs(string fileName, string userPassword, string ownerPassword, PDFPermission permissions, int keyLength, string strF, string stmF)
        {
            try
            {
                if (!string.IsNullOrEmpty(userPassword) || !string.IsNullOrEmpty(ownerPassword))
                {
                    document.SecuritySettings.UserPassword = userPassword ?? "";
                    document.SecuritySettings.OwnerPassword = ownerPassword ?? "";
                    document.SecuritySettings.PermitPrint = permissions.HasFlag(PDFPermission.Print);
                    document.SecuritySettings.PermitModifyDocument = permissions.HasFlag(PDFPermission.Modify);
                    document.SecuritySettings.PermitExtractContent = permissions.HasFlag(PDFPermission.Copy);
                    document.SecuritySettings.PermitAnnotations = permissions.HasFlag(PDFPermission.Annotate);
                    document.SecuritySettings.PermitFormsFill = permissions.HasFlag(PDFPermission.FillForms);
                    document.SecuritySettings.PermitAssembleDocument = permissions.HasFlag(PDFPermission.Assemble);
                    document.SecuritySettings.PermitFullQualityPrint = permissions.HasFlag(PDFPermission.DigitalPrint);
                }
                if (signatureAAjouter != null)
                {
                    if (!string.IsNullOrEmpty(signatureAAjouter.Provider) || session != null)
                        throw new NotSupportedException("la signature par un fournisseur PKCS#11 n'est pas prise en charge");
                    var signataire = new SignataireCms(Certificat(signatureAAjouter.SignerFingerprintStr));
                    // Pour une certification, le gestionnaire d'apparence (appelé une fois le dictionnaire de
                    // signature créé) y ajoute la référence DocMDP.
                    bool certification = signatureAAjouter.DocMdpPermissions > 0;
                    var options = new DigitalSignatureOptions
                    {
                        AppName = "Talvodor.PdfSecure",
                        Rectangle = certification ? new XRect(0, 0, 1, 1) : new XRect(),
                        AppearanceHandler = certification ? new AjoutDocMdp(document, signatureAAjouter.DocMdpPermissions) : null
                    };
                    DigitalSignatureHandler.ForDocument(document, signataire, options);
                }
                document.Save(fileName);
                return true;
            }
            catch (Exception ex)
            {
                ErrorCode = PDFErrorCode.SIG_CreateError;
                ErrorMessage = ex.Message;
                return false;
            }
        }

        public bool Close()
        {
            document?.Dispose();
            document = null;
            signatureAAjouter = null;
            return true;
        }

        public void Dispose()
        {
            Close();
        }

        private bool Ouvre(Func<PdfDocument> ouverture)
        {
            try
            {
                Close();
                document = ouverture();
                ErrorCode = PDFErrorCode.PDF_S_SUCCESS;
                ErrorMessage = "";
                return true;
            }
            catch (Exception ex)
            {
                ErrorCode = ex is PdfReaderException && ex.Message.Contains("password") ? PDFErrorCode.PC8_IncompatibleSecurityLevel : PDFErrorCode.FU_FileOpenError;
                ErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>Champs /FT /Sig (hérité des parents) portant une valeur /V.</summary>
        private static void ChampsSignes(PdfArray champs, string typeParent, List<PdfDictionary> resultat)
        {
            if (champs == null)
                return;
            foreach (var element in champs.Elements)
            {
                var champ = (element as PdfReference)?.Value as PdfDictionary ?? element as PdfDictionary;
                if (champ == null)
                    continue;
                string type = champ.Elements.GetName("/FT");
                if (string.IsNullOrEmpty(type))
                    type = typeParent;
                if (type == "/Sig" && champ.Elements.GetDictionary("/V") != null)
                    resultat.Add(champ);
                ChampsSignes(champ.Elements.GetArray("/Kids"), type, resultat);
            }
        }

        private int PermissionDocMdp(PdfDictionary valeur)
        {
            foreach (var element in valeur?.Elements.GetArray("/Reference")?.Elements ?? Enumerable.Empty<PdfItem>())
            {
                var reference = (element as PdfReference)?.Value as PdfDictionary ?? element as PdfDictionary;
                if (reference?.Elements.GetName("/TransformMethod") == "/DocMDP")
                {
                    var parametres = reference.Elements.GetDictionary("/TransformParams");
                    return parametres != null && parametres.Elements.ContainsKey("/P") ? parametres.Elements.GetInteger("/P") : 2;
                }
            }
            return 0;
        }

        private static X509Certificate2 Certificat(string empreinte)
        {
            foreach (var emplacement in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                var magasin = new X509Store(StoreName.My, emplacement);
                magasin.Open(OpenFlags.ReadOnly);
                try
                {
                    var trouves = magasin.Certificates.Find(X509FindType.FindByThumbprint, empreinte ?? "", false);
                    foreach (var c in trouves)
                        if (c.HasPrivateKey)
                            return c;
                }
                finally
                {
                    magasin.Close();
                }
            }
            throw new InvalidOperationException("certificat " + empreinte + " introuvable ou sans clé privée");
        }

        /// <summary>Signature CMS détachée (adbe.pkcs7.detached) faite avec BouncyCastle.</summary>
        private class SignataireCms : IDigitalSigner
        {
            private readonly X509Certificate2 certificat;

            public SignataireCms(X509Certificate2 certificat)
            {
                this.certificat = certificat;
            }

            public string CertificateName => certificat.GetNameInfo(X509NameType.SimpleName, false);

            public Task<int> GetSignatureSizeAsync()
            {
                return Task.FromResult(certificat.RawData.Length + 4096);
            }

            public Task<byte[]> GetSignatureAsync(Stream stream)
            {
                var donnees = new MemoryStream();
                stream.Position = 0;
                var tampon = new byte[81920];
                int lus;
                while ((lus = stream.Read(tampon, 0, tampon.Length)) > 0)
                    donnees.Write(tampon, 0, lus);
                var certBc = DotNetUtilities.FromX509Certificate(certificat);
                var generateur = new CmsSignedDataGenerator();
                generateur.AddSigner(DotNetUtilities.GetKeyPair(certificat.PrivateKey).Private, certBc, CmsSignedGenerator.DigestSha256);
                generateur.AddCertificates(X509StoreFactory.Create("Certificate/Collection", new X509CollectionStoreParameters(new[] { certBc })));
                return Task.FromResult(generateur.Generate(new CmsProcessableByteArray(donnees.ToArray()), false).GetEncoded());
            }
        }

        /// <summary>Ajoute /Reference DocMDP au dictionnaire de signature en cours et /Perms au catalogue.</summary>
        private class AjoutDocMdp : IAnnotationAppearanceHandler
        {
            private readonly PdfDocument document;
            private readonly int permissions;

            public AjoutDocMdp(PdfDocument document, int permissions)
            {
                this.document = document;
                this.permissions = permissions;
            }

            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
                var signature = document.Internals.GetAllObjects().OfType<PdfDictionary>()
                    .LastOrDefault(d => d.Elements.GetName("/Type") == "/Sig" && d.Elements["/Contents"]?.GetType().Name == "PdfSignaturePlaceholderItem");
                if (signature == null || signature.Reference == null)
                    return;
                var parametres = new PdfDictionary(document);
                parametres.Elements.SetName("/Type", "/TransformParams");
                parametres.Elements.SetInteger("/P", permissions);
                parametres.Elements.SetName("/V", "/1.2");
                var reference = new PdfDictionary(document);
                reference.Elements.SetName("/Type", "/SigRef");
                reference.Elements.SetName("/TransformMethod", "/DocMDP");
                reference.Elements["/TransformParams"] = parametres;
                signature.Elements["/Reference"] = new PdfArray(document, reference);
                var perms = new PdfDictionary(document);
                perms.Elements["/DocMDP"] = signature.Reference;
                document.Internals.Catalog.Elements["/Perms"] = perms;
            }
        }
    }
}
