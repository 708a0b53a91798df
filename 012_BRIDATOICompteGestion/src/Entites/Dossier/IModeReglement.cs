/*
 * Declares a read-write record whose id is a single char, paired with a lib string.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier
{
    public interface IModeReglement
    {
        //Mode de règlement 
        char id { get; set; }
        string lib { get; set; }
    }
}
