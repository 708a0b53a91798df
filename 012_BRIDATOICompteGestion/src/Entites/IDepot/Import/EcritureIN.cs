/*
 * Holds one entry for import as a plain object with auto-properties and no serialization
 * attributes. Its constructor gives every property a defined start value.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot.Import
{
    using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
    using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

    using System;

    /// <summary>
    /// Classe des écritures utilisé pour l'import
    /// </summary>
    public class EcritureIN
    {
        public EcritureIN()
        {
            // DateTime.Now gives local time at construction, so an entry whose date is never
            // assigned carries that moment rather than DateTime.MinValue.
            this.DateEcr = DateTime.Now;
            this.Piece = "";
            this.Libelle = "";
            this.Compte = "";
            this.Debit = 0;
            this.Credit = 0;
            this.Poste = null;
            this.Categorie = null;
            this.LeLot = 0;
        }

        public DateTime DateEcr { get; set; }
        public string Piece { get; set; }
        public string Libelle { get; set; }
        public string Compte { get; set; }
        public double Debit { get; set; }
        public double Credit { get; set; }
        public Poste Poste { get; set; }
        public Categorie Categorie { get; set; }
        public int LeLot { get; set; } //permet lors du visus d'identifier le lot globale
    }
}
