/*
 * Declares a read-write record with three string levels, N1 to N3. It holds Deb and Cre amounts,
 * each kept twice as Org and Piv doubles, plus a double Qte and a string key LeCodeStr.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IAnalytique
    {
        int Id { get; set; }
        string N1 { get; set; }
        string N2 { get; set; }
        string N3 { get; set; }
        double DebOrg { get; set; }
        double DebPiv { get; set; }
        double CreOrg { get; set; }
        double CrePiv { get; set; }
        string LeCodeStr { get; set; }
        double Qte { get; set; }
    }
}
