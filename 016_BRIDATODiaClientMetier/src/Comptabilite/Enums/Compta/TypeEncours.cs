/*
 * Two values, Clients (0) and Fournisseurs (1); an unset value reads as Clients.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;

public enum TypeEncours
{
    Clients,
    Fournisseurs
}
