namespace BRIDATO.DiaClient.Gestion.Securite
{
    /// <summary>
    /// Rubrique (table, champ) soumise à la sécurité, avec son niveau (DROITFCT_RUBRIQUE).
    /// </summary>
    public class BRIDATOSecuriteRubrique
    {
        public string Table { get; }
        public string Rubrique { get; }
        public BRIDATOEnumSecuriteRubrique Securite { get; }
        /// <summary>Nom du champ dans les requêtes.</summary>
        public string NAME => Rubrique;

        public BRIDATOSecuriteRubrique(string psTable, string psRubrique, BRIDATOEnumSecuriteRubrique peSecurite = BRIDATOEnumSecuriteRubrique.Aucune)
        {
            Table = psTable;
            Rubrique = psRubrique;
            Securite = peSecurite;
        }
    }

    /// <summary>
    /// Élément du dictionnaire de sécurité (Dictionnaire.cs) : une table et un de ses champs.
    /// </summary>
    public class RubriqueSecurite : BRIDATOSecuriteRubrique
    {
        public RubriqueSecurite(string psTable, string psRubrique, BRIDATOEnumSecuriteRubrique peSecurite = BRIDATOEnumSecuriteRubrique.Aucune)
            : base(psTable, psRubrique, peSecurite)
        {
        }
    }
}
