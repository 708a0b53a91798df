/*
 * Declares a read-write record keyed by a string Id with eleven string slots: N, Nm1 through Nm9,
 * and Np1.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IDestinataireNote
    {
        string Id { get; set; }
        /// <summary>
        /// Each slot is its own member, so adding one more changes every implementer.
        /// </summary>
        string N { get; set; }
        string Nm1 { get; set; }
        string Nm2 { get; set; }
        string Nm3 { get; set; }
        string Nm4 { get; set; }
        string Nm5 { get; set; }
        string Nm6 { get; set; }
        string Nm7 { get; set; }
        string Nm8 { get; set; }
        string Nm9 { get; set; }
        string Np1 { get; set; }
    }
}
