/*
 * Declares a read-write record keyed by a string Id that holds nine numbered pairs of string
 * fields, C1/N1 through C9/N9.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IArchivageNotes
    {
        string Id { get; set; }
        /// <summary>
        /// Each Cn goes with the Nn of the same number. The pairs are separate members rather than
        /// a collection, so a tenth pair would need two new members on every implementer.
        /// </summary>
        string C1 { get; set; }
        string N1 { get; set; }
        string C2 { get; set; }
        string N2 { get; set; }
        string C3 { get; set; }
        string N3 { get; set; }
        string C4 { get; set; }
        string N4 { get; set; }
        string C5 { get; set; }
        string N5 { get; set; }
        string C6 { get; set; }
        string N6 { get; set; }
        string C7 { get; set; }
        string N7 { get; set; }
        string C8 { get; set; }
        string N8 { get; set; }
        string C9 { get; set; }
        string N9 { get; set; }
    }
}
