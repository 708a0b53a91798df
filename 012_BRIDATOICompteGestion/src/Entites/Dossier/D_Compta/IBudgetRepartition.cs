/*
 * Declares a read-write record keyed by a string Id with a Lib and twelve double fields, Br01 to
 * Br12.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBudgetRepartition
    {
        string Id { get; set; }
        string Lib { get; set; }
        /// <summary>
        /// The twelve slots are separate members rather than an array, so code that loops over them
        /// must name each one.
        /// </summary>
        double Br01 { get; set; }
        double Br02 { get; set; }
        double Br03 { get; set; }
        double Br04 { get; set; }
        double Br05 { get; set; }
        double Br06 { get; set; }
        double Br07 { get; set; }
        double Br08 { get; set; }
        double Br09 { get; set; }
        double Br10 { get; set; }
        double Br11 { get; set; }
        double Br12 { get; set; }
    }
}
