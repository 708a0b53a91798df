/*
 * Holds the values of one bank entry as plain settable properties with no logic. Montant is a
 * decimal, while DateReglement is kept as a string, so its date format is set by whichever code
 * fills it.
 */
namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees
{
    public class EcritureBanque
    {
        public string Iban { get; set; }
        public bool CompteLettrable { get; set; }
        public bool MultiEcheance { get; set; }
        public string CodeJournal { get; set; }
        public string NomTier { get; set; }
        public string PieceFacture { get; set; }
        public decimal Montant { get; set; }
        public string DateReglement { get; set; }
        public string Note { get; set; }
        public string RefEcheance { get; set; }
        public string CompteTresorerie { get; set; }
        public string CompteFourniseur { get; set; }
        public string Libelle { get; set; }
        public string UuidFacturePic { get; set; }
        public bool FacturePaniere { get; set; }
    }
}
