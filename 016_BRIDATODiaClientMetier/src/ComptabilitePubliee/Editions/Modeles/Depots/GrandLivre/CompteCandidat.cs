/*
 * Holds four read-only strings, CodeCompte, Libelle, Categorie and Classe, which the constructor
 * sets once and nothing changes afterward.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.GrandLivre
{
    internal sealed class CompteCandidat
    {
        public string CodeCompte { get; }
        public string Libelle { get; }
        public string Categorie { get; }
        public string Classe { get; }

        public CompteCandidat(string codeCompte, string libelle, string categorie, string classe)
        {
            // A null argument is stored as an empty string, so these properties never return null;
            // values are otherwise kept unchanged, with no trimming or validation.
            CodeCompte = codeCompte ?? "";
            Libelle = libelle ?? "";
            Categorie = categorie ?? "";
            Classe = classe ?? "";
        }
    }
}
