/*
 * Four selections numbered 0 to 3; the default value is Clients, not Tous.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;

public enum TypeGrandLivre
{
    Clients,
    Fournisseurs,
    Generaux,
    Tous
}
