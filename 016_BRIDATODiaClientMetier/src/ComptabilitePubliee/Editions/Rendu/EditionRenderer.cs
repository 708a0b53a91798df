using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu.SupervisionProcessusEnfants;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu
{
    /// <summary>
    /// Output of the renderer: the full HTML document and the PDF made from it.
    /// </summary>
    internal sealed class EditionRenderResult
    {
        public string Html { get; set; }
        public byte[] PdfBytes { get; set; }
    }

    /// <summary>
    /// Fills the template with the build placeholders, writes it with its assets to a work folder
    /// and has wkhtmltopdf (a child process) print it to PDF.
    /// </summary>
    internal sealed class EditionRenderer : IEditionRenderer
    {
        private const string ConvertisseurPdf = "wkhtmltopdf";

        public async Task<EditionRenderResult> RenderAsync(EditionBuildResult build, EditionRequestBase request, CancellationToken ct)
        {
            string template = build.TemplateName;
            string corps = MoteurModelesEditions.RendreCorps(template, build.BodyPlaceholders);
            string pied = MoteurModelesEditions.RendrePiedDePage(template, build.FooterPlaceholders);
            // The footer is not part of the document. It is rendered separately and passed to the
            // converter as its own file with --footer-html.
            string document = MoteurModelesEditions.RendreDocument(template, build.Title, corps, null, null);

            // Each call gets a new folder ("N" gives 32 hex digits with no hyphens), so parallel
            // renders never share files.
            string dossier = Path.Combine(Path.GetTempPath(), "edition_" + Guid.NewGuid().ToString("N"));
            try
            {
                // Assets sit beside the HTML and the converter reads them from disk, which needs
                // --enable-local-file-access.
                MoteurModelesEditions.ExporterAssetsVers(template, dossier);
                // Without FileBaseName the files are edition.html and edition.pdf.
                string cheminHtml = Path.Combine(dossier, (build.FileBaseName ?? "edition") + ".html");
                string cheminPdf = Path.ChangeExtension(cheminHtml, ".pdf");
                File.WriteAllText(cheminHtml, document, Encoding.UTF8);

                var arguments = new StringBuilder("--quiet --enable-local-file-access ");
                if (pied != null)
                {
                    string cheminPied = Path.Combine(dossier, "footer.html");
                    File.WriteAllText(cheminPied, pied, Encoding.UTF8);
                    arguments.Append("--footer-html \"").Append(cheminPied).Append("\" ");
                }
                // The paths are quoted because the temp folder may contain spaces.
                arguments.Append('"').Append(cheminHtml).Append("\" \"").Append(cheminPdf).Append('"');

                await ExecuterAsync(arguments.ToString(), ct).ConfigureAwait(false);

                // The PDF is read before the finally block deletes the folder.
                return new EditionRenderResult { Html = document, PdfBytes = File.ReadAllBytes(cheminPdf) };
            }
            finally
            {
                // Cleanup errors are swallowed so they never replace the result or the converter's
                // exception. The folder may then remain.
                try { Directory.Delete(dossier, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        private static async Task ExecuterAsync(string arguments, CancellationToken ct)
        {
            var info = new ProcessStartInfo(ConvertisseurPdf, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true
            };

            using (var processus = Process.Start(info))
            {
                // The Windows job object ends the converter with this process; it exists only there.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    SuperviseurProcessusEnfants.AjouterProcessus(processus);

                // Standard error is drained from the start, because waiting first could leave the
                // converter blocked on a full pipe.
                Task<string> erreurs = processus.StandardError.ReadToEndAsync();
                // Kill throws InvalidOperationException once the process has exited, and that race
                // is ignored.
                using (ct.Register(() => { try { processus.Kill(); } catch (InvalidOperationException) { } }))
                {
                    // WaitForExit blocks, so it runs on a pool thread.
                    await Task.Run(() => processus.WaitForExit()).ConfigureAwait(false);
                }
                // This is checked before the exit code, so a killed converter reports cancellation
                // rather than a conversion error.
                ct.ThrowIfCancellationRequested();
                if (processus.ExitCode != 0)
                    throw new InvalidOperationException(ConvertisseurPdf + " : " + await erreurs.ConfigureAwait(false));
            }
        }
    }
}
