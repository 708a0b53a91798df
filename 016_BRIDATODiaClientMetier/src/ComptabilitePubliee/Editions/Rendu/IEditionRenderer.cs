/*
 * Second stage after a builder: takes its EditionBuildResult along with the original request and
 * yields an EditionRenderResult, with cancellation.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using System.Threading;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu;

internal interface IEditionRenderer
{
    Task<EditionRenderResult> RenderAsync(EditionBuildResult build, EditionRequestBase request, CancellationToken ct);
}
