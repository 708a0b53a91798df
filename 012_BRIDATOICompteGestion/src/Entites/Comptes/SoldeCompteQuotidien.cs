/*
 * Has the shape of SoldeCompteMensuel plus a Jour, giving one balance per day; nothing here checks
 * that Annee, Mois and Jour form a real date.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Comptes
{
    public class SoldeCompteQuotidien
    {
        public string Code { get; set; }
        public string Intitule { get; set; }
        public string Regroupement { get; set; }
        public int Exercice { get; set; }
        public int Annee { get; set; }
        public int Mois { get; set; }
        public int Jour { get; set; }
        public decimal Solde { get; set; }
        
    }
}
