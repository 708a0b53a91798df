/*
 * Declares string Code and Lib plus a double Taux; as a percentage, a Taux of 20 on 150 gives 150
 * × 20 / 100 = 30.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IJsonTva
    {
        string Code { get; set; }
        string Lib { get; set; }

        /// <summary>
        /// En pourcentage classiquement
        /// </summary>
        double Taux { get; set; }
    }
}
