/*
 * Four account-type selections, implicitly 0 to 3; General is the default.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;

public enum EditionComptesType
{
    General,
    Client,
    Fournisseur,
    Tous
}
