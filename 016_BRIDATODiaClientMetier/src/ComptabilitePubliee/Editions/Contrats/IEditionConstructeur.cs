/*
 * Contract for a builder tied to one document kind: Document says which edition it handles, and
 * ConstruireAsync turns an EditionRequestBase into an EditionBuildResult, taking a cancellation
 * token.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using System.Threading;
using System.Threading.Tasks;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;

public interface IEditionConstructeur
{
    EditionDocument Document { get; }
    Task<EditionBuildResult> ConstruireAsync(EditionRequestBase request, CancellationToken ct);
}
