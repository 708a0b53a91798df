/*
 * Has the same four read-only string properties and constructor as CompteCandidat, but is a
 * separate type, fixed once built.
 */
namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.Depots.GrandLivre
{
    internal sealed class CompteDetail
    {
        public string CodeCompte { get; }
        public string Libelle { get; }
        public string Categorie { get; }
        public string Classe { get; }

        public CompteDetail(string codeCompte, string libelle, string categorie, string classe)
        {
            // Each null argument becomes an empty string, so readers never see null here; other
            // values, including blanks, pass through unchecked.
            CodeCompte = codeCompte ?? "";
            Libelle = libelle ?? "";
            Categorie = categorie ?? "";
            Classe = classe ?? "";
        }
    }
}
