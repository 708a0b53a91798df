namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// Représente un compte
    /// Code, Lib, Deb, Cre, Solde, RegEc, CptCptCol, ANouveau 
    /// </summary>
    public class APIBalanceEntite
    {

        /// <summary>
        /// Code, Lib, Deb, Cre, Solde, RegEc, CptCptCol and ANouveau have no attributes, so JSON
        /// and any binding use these exact short names.
        /// </summary>
        public string Code { get; set; }

        public string Lib { get; set; }

        public double Deb { get; set; }

        public double Cre { get; set; }

        public double Solde { get; set; }

        public string RegEc { get; set; }

        public string CptCptCol { get; set; }

        public double ANouveau { get; set; }


        /// <summary>
        /// Constructeur
        /// </summary>
        public APIBalanceEntite()
        {
            // Strings default to empty and amounts to zero, so a line built with no data
            // serializes with no nulls.
            Code = "";
            Lib = "";
            Deb = 0;
            Cre = 0;
            Solde = 0;
            RegEc = "";
            CptCptCol = "";
            ANouveau = 0;
        }
    }

}
