/*
 * Start-of-entry line: type 1 in column 1, followed by a zero in columns 2 to 3.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.IN;

using BRIDATO.DiaClient.Metier.Comptabilite.IN.Attributs;

internal sealed class EcritureInDebut : LigneIn
{
    [ChampIn(2, 3)]
    public int JL => 0;

    /// <inheritdoc />
    protected override char GetTypeLigne() => '1';
}
