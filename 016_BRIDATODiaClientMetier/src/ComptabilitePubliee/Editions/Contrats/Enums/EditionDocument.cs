/*
 * Numbering starts at 1, so 0 matches no document, and ExtraitCompte implicitly takes 5.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

public enum EditionDocument
{
    GrandLivre = 1,
    Balance = 2,
    BalanceAgee = 3, 
    Echeancier = 4,
    ExtraitCompte
}
