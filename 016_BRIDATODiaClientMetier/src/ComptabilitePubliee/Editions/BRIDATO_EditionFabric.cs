using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions
{
    /// <summary>
    /// Point d'entrée public pour le moteur d'éditions.
    /// </summary>
    public static class Editions
    {
        /// <summary>
        /// Effectue un rendu asynchrone à partir d'une requête fortement typée.
        /// </summary>
        /// <param name="request">Requête décrivant l'édition demandée.</param>
        /// <param name="ct">Jeton d'annulation.</param>
        /// <returns>Résultat contenant le flux PDF.</returns>
        public static Task<EditionResult> RenderAsync(EditionRequestBase request, CancellationToken ct)
        {
            // The null check runs before any service is built.
            if (request == null)
            {
                throw new System.ArgumentNullException(nameof(request));
            }

            // A new service, with new report builders, is created for every call.
            return EditionServiceFabric.Create().EditerCdpPdfAsync(request, ct);
        }
    }

    /// <summary>
    /// Usine interne pour centraliser les constructeurs et le renderer.
    /// </summary>
    internal static class EditionServiceFabric
    {
        /// <summary>
        /// Crée une instance de service d'édition prête à l'emploi.
        /// </summary>
        /// <returns>Service d'édition configuré.</returns>
        public static EditionService Create()
        {
            // Each report builder is registered here. A report type whose builder is missing from
            // this list cannot be rendered.
            var constructeurs = new List<IEditionConstructeur>
            {
                new GrandLivreConstructeur(),
                new BalanceConstructeur(),
                new BalanceAgeeConstructeur(),
                new EcheancierConstructeur(),
                new ExtraitCompteConstructeur(),
            };

            IEditionRenderer renderer = new EditionRenderer();
            return new EditionService(constructeurs, renderer);
        }
    }
}
