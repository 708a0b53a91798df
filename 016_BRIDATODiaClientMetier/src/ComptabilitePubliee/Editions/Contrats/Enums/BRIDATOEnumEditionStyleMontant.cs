namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

/// <summary>
/// Enum pour définir le style de formattage de montant utilisé à l'impression.
/// </summary>
public enum BRIDATOEnumEditionStyleMontant
{
    /// <summary>
    /// Explicit values keep each style's number fixed if members are reordered.
    /// Valeur2DecMasquerZero renders 0 as an empty cell.
    /// </summary>
    Valeur2Dec = 0,             // Montant au format #,##0.00 sans les styles de débit / crédit
    Valeur2DecMasquerZero = 1,  // Montant au format #,##0.00 sans les styles de débit / crédit - zéro formatté en vide
    Mouvement = 2,              // Sépare les mouvements par nature (correspond au rendu "projet" du document)
    Total = 3,                  // Distingue les débits/crédits positifs et négatifs dans un "montant" ou "total"
    MouvementAvecSigne = 4,     // Sépare les mouvement par nature et affiche le solde (Balance)
    TotalAvecSigne = 5          // Sépare les mouvement par nature et affiche les flèches de solde positif/négatif (Balance)
}
