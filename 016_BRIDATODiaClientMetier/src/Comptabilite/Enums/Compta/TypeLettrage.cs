/*
 * Three-way filter whose default value, Tous, is 0.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;

public enum TypeLettrage
{
    Tous,
    Lettree,
    NonLettree
}
