using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions
{
    /// <summary>
    /// Picks the builder of the requested document, builds it, then renders the PDF when the
    /// request asks for one.
    /// </summary>
    internal sealed class EditionService
    {
        private readonly List<IEditionConstructeur> _constructeurs;
        private readonly IEditionRenderer _renderer;

        public EditionService(List<IEditionConstructeur> constructeurs, IEditionRenderer renderer)
        {
            // A null list means there are no builders, so every request then ends in
            // NotSupportedException.
            _constructeurs = constructeurs ?? new List<IEditionConstructeur>();
            _renderer = renderer;
        }

        public async Task<EditionResult> EditerCdpPdfAsync(EditionRequestBase request, CancellationToken ct)
        {
            // When several builders handle the same document, the first one in the list is used.
            IEditionConstructeur constructeur = _constructeurs.FirstOrDefault(c => c.Document == request.Document);
            if (constructeur == null)
                throw new NotSupportedException("Aucun constructeur pour l'édition " + request.Document + ".");

            EditionBuildResult build = await constructeur.ConstruireAsync(request, ct).ConfigureAwait(false);

            // The CSV parts are copied from the build whether or not a PDF was asked for.
            var resultat = new EditionResult
            {
                TemplateName = build.TemplateName,
                Title = build.Title,
                CsvBytes = build.CsvBytes,
                CsvFileName = build.CsvFileName,
                CsvMimeType = build.CsvMimeType
            };

            if (request.GeneratePdf)
            {
                EditionRenderResult rendu = await _renderer.RenderAsync(build, request, ct).ConfigureAwait(false);
                // A null render result leaves PdfBytes null instead of failing; without
                // GeneratePdf, PdfBytes is never set.
                resultat.PdfBytes = rendu?.PdfBytes;
            }

            return resultat;
        }
    }
}
