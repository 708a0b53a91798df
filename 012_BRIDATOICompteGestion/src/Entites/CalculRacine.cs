/*
 * Immutable value type holding three strings, Code, Libelle and Racine, each set once by the
 * constructor without validation.
 */
namespace BRIDATO.ICompte.Gestion.Entites
{
    public readonly struct CalculRacine
    {
        public string Code { get; }
        public string Libelle { get; }
        public string Racine { get; }

        public CalculRacine(string code, string libelle, string racine)
        {
            Code = code;
            Libelle = libelle;
            Racine = racine;
        }
    }
}
