/*
 * Holds one account balance for a given Exercice, Annee and Mois; Solde is a non-nullable decimal,
 * so an unset balance reads 0.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{
    public class SoldeCompteMensuel
    {
        public string Code { get; set; }
        public string Intitule { get; set; }
        public string Regroupement { get; set; }
        public int Exercice { get; set; }
        public int Annee { get; set; }
        public int Mois { get; set; }
        public decimal Solde { get; set; }
        
    }
}
