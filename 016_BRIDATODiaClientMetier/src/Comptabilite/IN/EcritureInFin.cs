/*
 * End-of-entry line, carrying only type 3 in column 1.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.IN;

internal sealed class EcritureInFin : LigneIn
{
    /// <inheritdoc />
    protected override char GetTypeLigne() => '3';
}
