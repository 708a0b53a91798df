/*
 * Declares a string Id and eleven string slots: CycleN, CycleN1 to CycleN9 and CycleNp1. None of
 * these slots can be reached by index.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface INotesCycle
    {
        string Id { get; set; }
        string CycleN { get; set; }
        string CycleN1 { get; set; }
        string CycleN2 { get; set; }
        string CycleN3 { get; set; }
        string CycleN4 { get; set; }
        string CycleN5 { get; set; }
        string CycleN6 { get; set; }
        string CycleN7 { get; set; }
        string CycleN8 { get; set; }
        string CycleN9 { get; set; }
        string CycleNp1 { get; set; }
    }
}
