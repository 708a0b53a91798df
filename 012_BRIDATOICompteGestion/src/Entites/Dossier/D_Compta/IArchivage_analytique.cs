/*
 * Declares a read-write record of Deb and Cre doubles for a CptCode, split across the three string
 * levels AnaN1 to AnaN3.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IArchivage_analytique
    {
        int Id { get; set; }
        /// <summary>
        /// Mois and Annee are int here, not byte and short as in IArchivage.
        /// </summary>
        int Mois { get; set; }
        int Annee { get; set; }
        string AnaN1 { get; set; }
        string AnaN2 { get; set; }
        string AnaN3 { get; set; }
        double Deb { get; set; }
        double Cre { get; set; }
        string CptCode { get; set; }
    }
}
