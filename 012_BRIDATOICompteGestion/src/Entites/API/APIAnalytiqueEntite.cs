namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// Représente une section analytique
    /// </summary>
    public class APIAnalytiqueEntite
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        public APIAnalytiqueEntite()
        {
            // Every field starts at zero or empty text, so a line with no analytic split carries
            // neither null sections nor leftover amounts.
            Debit = 0;
            Credit = 0;
            Quantite = 0;
            // Sections start as empty strings, not null; code comparing or joining them need not
            // test for null on a freshly built entity.
            Section1 = "";
            Section2 = "";
            Section3 = "";
        }

        /// <summary>
        /// Montant au débit positif
        /// </summary>
        public double Debit { get; set; }

        /// <summary>
        /// Montant au crédit positif
        /// </summary>
        public double Credit { get; set; }

        /// <summary>
        /// Quantité positive
        /// </summary>
        public double Quantite { get; set; }

        /// <summary>
        /// Section analytique 1
        /// </summary>
        public string Section1 { get; set; }

        /// <summary>
        /// Section analytique 2
        /// </summary>
        public string Section2 { get; set; }

        /// <summary>
        /// Section analytique 3
        /// </summary>
        public string Section3 { get; set; }

    }



}
