// Stand-in for the legacy vendor assembly Talvodor.PdfSecure (classes Secure and Signature), which
// has no source here. PDFsharp (NuGet) reads the signature fields and their DocMDP permission, and
// signs: the certificate is taken from the X.509 store by its fingerprint and the CMS signature is
// made with BouncyCastle. With a PKCS#11 provider (Signature.Provider or BeginSession, "module;slot;pin"),
// the module is opened with Pkcs11Interop, the certificate is found on the token by its fingerprint and
// the token signs with the private key of the same CKA_ID. Only the members PribeVia (020) and ZalraLin
// (005) call. Not done by this stand-in: visual stamps (AddStamps keeps the file only).
// SetLicenseKey refuses every key (no licence is made).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Net.Pkcs11Interop.Common;
using Net.Pkcs11Interop.HighLevelAPI;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;
using Talvodor.Pdf;
using AlgorithmIdentifier = Org.BouncyCastle.Asn1.X509.AlgorithmIdentifier;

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
        private string fournisseurSession;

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
            fournisseurSession = provider;
            return true;
        }

        public bool EndSession()
        {
            fournisseurSession = null;
            return true;
        }

        public bool SaveAs(string fileName, string userPassword, string ownerPassword, PDFPermission permissions, int keyLength, string strF, string stmF)
        {
            IPkcs11Library module = null;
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
                    // Heure de signature : Signature.Date ("D:yyyyMMddHHmmss"), sinon l'heure courante
                    AttributeTable attributs = signatureAAjouter.Date == null ? null : new AttributeTable(new Asn1EncodableVector())
                        .Add(CmsAttributes.SigningTime, new Time(DateTime.ParseExact(signatureAAjouter.Date, "'D:'yyyyMMddHHmmss", CultureInfo.InvariantCulture)));
                    string[] fournisseur = (string.IsNullOrEmpty(signatureAAjouter.Provider) ? fournisseurSession ?? "" : signatureAAjouter.Provider).Split(new[] { ';' }, 3);
                    SignataireCms signataire;
                    if (fournisseur[0] == "")
                        signataire = new SignataireCms(Certificat(signatureAAjouter.SignerFingerprintStr), null, attributs);
                    else
                    {
                        var fabriques = new Pkcs11InteropFactories();
                        module = fabriques.Pkcs11LibraryFactory.LoadPkcs11Library(fabriques, fournisseur[0], AppType.MultiThreaded);
                        var jeton = new SignatureJeton(module, fournisseur, signatureAAjouter.SignerFingerprintStr);
                        signataire = new SignataireCms(jeton.Certificat, jeton, attributs);
                    }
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
                ErrorCode = (ex as Pkcs11Exception)?.RV == CKR.CKR_PIN_INCORRECT ? PDFErrorCode.SIG_PinIncorrect : PDFErrorCode.SIG_CreateError;
                ErrorMessage = ex.Message;
                return false;
            }
            finally
            {
                module?.Dispose();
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

        /// <summary>Signature CMS détachée (adbe.pkcs7.detached) faite avec BouncyCastle, par la clé privée du
        /// certificat ou par le jeton PKCS#11.</summary>
        private class SignataireCms : IDigitalSigner
        {
            private readonly X509Certificate2 certificat;
            private readonly ISignatureFactory jeton;
            private readonly AttributeTable attributs;

            public SignataireCms(X509Certificate2 certificat, ISignatureFactory jeton, AttributeTable attributs)
            {
                this.certificat = certificat;
                this.jeton = jeton;
                this.attributs = attributs;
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
                if (jeton == null)
                    generateur.AddSigner(DotNetUtilities.GetKeyPair(certificat.PrivateKey).Private, certBc, CmsSignedGenerator.DigestSha256, attributs, null);
                else
                    generateur.AddSignerInfoGenerator(new SignerInfoGeneratorBuilder().WithSignedAttributeGenerator(new DefaultSignedAttributeTableGenerator(attributs)).Build(jeton, certBc));
                generateur.AddCertificate(certBc);
                return Task.FromResult(generateur.Generate(new CmsProcessableByteArray(donnees.ToArray()), false).GetEncoded());
            }
        }

        /// <summary>Signature des attributs signés CMS par la clé privée d'un jeton PKCS#11 (CKM_SHA256_RSA_PKCS) :
        /// le certificat est cherché sur les jetons par son empreinte (ou sur celui de l'emplacement donné par
        /// le fournisseur "module;slot;pin"), la clé par le CKA_ID du certificat, après connexion avec le code PIN.</summary>
        private class SignatureJeton : ISignatureFactory, IStreamCalculator<IBlockResult>
        {
            private readonly ISession session;
            private readonly IObjectHandle cle;
            private MemoryStream donnees;

            public X509Certificate2 Certificat { get; }

            public SignatureJeton(IPkcs11Library module, string[] fournisseur, string empreinte)
            {
                foreach (ISlot slot in module.GetSlotList(SlotsType.WithTokenPresent).Where(s => fournisseur.Length < 2 || fournisseur[1] == "" || s.SlotId.ToString() == fournisseur[1]))
                {
                    session = slot.OpenSession(SessionType.ReadOnly);
                    var fabrique = session.Factories.ObjectAttributeFactory;
                    foreach (IObjectHandle objet in session.FindAllObjects(new List<IObjectAttribute> { fabrique.Create(CKA.CKA_CLASS, CKO.CKO_CERTIFICATE) }))
                    {
                        var valeurs = session.GetAttributeValue(objet, new List<CKA> { CKA.CKA_VALUE, CKA.CKA_ID });
                        Certificat = new X509Certificate2(valeurs[0].GetValueAsByteArray());
                        if (!string.Equals(Certificat.Thumbprint, empreinte, StringComparison.OrdinalIgnoreCase))
                            continue;
                        session.Login(CKU.CKU_USER, fournisseur.Length > 2 ? fournisseur[2] : "");
                        cle = session.FindAllObjects(new List<IObjectAttribute> { fabrique.Create(CKA.CKA_CLASS, CKO.CKO_PRIVATE_KEY), fabrique.Create(CKA.CKA_ID, valeurs[1].GetValueAsByteArray()) })
                            .FirstOrDefault() ?? throw new InvalidOperationException("clé privée du certificat " + empreinte + " introuvable sur le jeton");
                        return;
                    }
                }
                throw new InvalidOperationException("certificat " + empreinte + " introuvable sur le jeton");
            }

            public object AlgorithmDetails => new AlgorithmIdentifier(PkcsObjectIdentifiers.Sha256WithRsaEncryption, DerNull.Instance);

            public IStreamCalculator<IBlockResult> CreateCalculator()
            {
                donnees = new MemoryStream();
                return this;
            }

            public Stream Stream => donnees;

            public IBlockResult GetResult() => new SimpleBlockResult(session.Sign(session.Factories.MechanismFactory.Create(CKM.CKM_SHA256_RSA_PKCS), cle, donnees.ToArray()));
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
