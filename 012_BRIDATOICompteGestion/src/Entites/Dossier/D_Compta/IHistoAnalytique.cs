/*
 * Declares the same members as IAnalytique except that its string key is HleCodeStr, not
 * LeCodeStr. The two interfaces remain separate, non-interchangeable types.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IHistoAnalytique
    {
        int Id { get; set; }
        string N1 { get; set; }
        string N2 { get; set; }
        string N3 { get; set; }
        double DebOrg { get; set; }
        double DebPiv { get; set; }
        double CreOrg { get; set; }
        double CrePiv { get; set; }
        string HleCodeStr { get; set; }
        double Qte { get; set; }
    }
}
