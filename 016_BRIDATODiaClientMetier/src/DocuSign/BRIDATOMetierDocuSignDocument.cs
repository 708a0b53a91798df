/*
 * Downloads envelope documents and reads envelope status through the DocuSign eSign API. It uses
 * an API client and account id obtained from the shared base with the caller's access token.
 * Downloads land in a per-day folder under the system temp directory, with the file name confined
 * to that folder. The caller gets a FileInfo, and the file is left on disk. Status lookups fetch
 * the envelope and its recipients at the same time and flatten them into a
 * StatutEnveloppeDocuSign.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DocuSign.eSign.Api;
using BRIDATO.DiaClient.Metier.DocuSign.Modeles;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.DocuSign
{
    public class BRIDATOMetierDocuSignDocument : BRIDATOMetierDocuSignBase
    {
        public BRIDATOMetierDocuSignDocument(DocuSignOptions options, System.Net.Http.HttpClient httpClient) : base(options, httpClient)
        {
        }

        public async Task<FileInfo> TelechargerDocumentAsync(string envelopeId, string nomDocument, string accessToken)
        {
            // The id "combined" asks DocuSign for all documents of the envelope as a single file.
            return await TelechargerDocumentParIdAsync(envelopeId, "combined", nomDocument, accessToken);
        }

        public async Task<FileInfo> TelechargerDocumentParIdAsync(string envelopeId, string documentId, string nomDocument, string accessToken)
        {
            var (client, compteId) = await CreerClientApiAsync(accessToken);
            EnvelopesApi api = new EnvelopesApi(client);

            // The folder name is the UTC date as yyyyMMdd, which keeps files from different days
            // apart. CreateDirectory does nothing when the folder already exists.
            string dossierTemp = Path.Combine(Path.GetTempPath(), "DocuSign", DateTime.UtcNow.ToString("yyyyMMdd"));
            Directory.CreateDirectory(dossierTemp);
            // The trailing separator stops a sibling folder, whose name merely starts with the
            // same text, from passing the prefix test below.
            string dossierComplet = Path.GetFullPath(dossierTemp).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string filePath = Path.GetFullPath(Path.Combine(dossierComplet, nomDocument));
            // A name such as "..\x.pdf" resolves outside the folder and is rejected before any
            // network call or file write.
            if (!filePath.StartsWith(dossierComplet, StringComparison.OrdinalIgnoreCase))
            {
                throw new BRIDATOException("Nom de document invalide");
            }

            // FileMode.Create overwrites a file of the same name downloaded earlier the same day.
            using (Stream docStream = await api.GetDocumentAsync(compteId, envelopeId, documentId))
            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                await docStream.CopyToAsync(fileStream);
            }

            return new FileInfo(filePath);
        }

        public async Task<StatutEnveloppeDocuSign> RecupererStatutEnveloppeAsync(string envelopeId, string accessToken, CancellationToken ct = default(CancellationToken))
        {
            // A null or empty id is rejected before any client is built or any request is sent.
            if (string.IsNullOrEmpty(envelopeId))
            {
                throw new BRIDATOException("EnvelopeId requis");
            }

            var (client, compteId) = await CreerClientApiAsync(accessToken);
            EnvelopesApi api = new EnvelopesApi(client);

            // Deux appels HTTP independants : on les lance en parallele.
            Task<global::DocuSign.eSign.Model.Envelope> tacheEnveloppe = api.GetEnvelopeAsync(compteId, envelopeId);
            Task<global::DocuSign.eSign.Model.Recipients> tacheDestinataires = api.ListRecipientsAsync(compteId, envelopeId);

            // If either call fails, WhenAll throws; once it returns, reading Result does not
            // block.
            await Task.WhenAll(tacheEnveloppe, tacheDestinataires);

            var enveloppe = tacheEnveloppe.Result;
            var destinataires = tacheDestinataires.Result;

            // An envelope without signers yields an empty list rather than null.
            var signataires = destinataires.Signers?
                .Select(s => new InfoSignataireDocuSign(
                    nom: s.Name,
                    email: s.Email,
                    statut: s.Status,
                    dateLivraison: s.DeliveredDateTime,
                    dateSignature: s.SignedDateTime))
                .ToList() ?? new System.Collections.Generic.List<InfoSignataireDocuSign>();

            // The tracking link points at the demo or the production web app, depending on the
            // auth URL held in Options.
            string urlSuiviDocuSign = Options.UrlAppDocuSign + "/documents/details/" + envelopeId;

            return new StatutEnveloppeDocuSign(
                dateEnvoi: enveloppe.SentDateTime,
                urlSuiviDocuSign: urlSuiviDocuSign,
                signataires: signataires);
        }
    }
}
