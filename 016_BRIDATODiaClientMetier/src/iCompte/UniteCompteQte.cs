namespace BRIDATO.DiaClient.Metier.iCompte
{
    /// <summary>
    /// Units an account allows for its first (Q1) and second (Q2) quantity.
    /// </summary>
    internal class UniteCompteQte
    {
        public string[] Q1 { get; set; }
        public string[] Q2 { get; set; }
    }
}
