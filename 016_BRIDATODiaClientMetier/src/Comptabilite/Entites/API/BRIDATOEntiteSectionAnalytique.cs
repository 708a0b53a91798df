/*
 * Describes an analytic section by a label and three codes n1, n2 and n3, each upper-cased with
 * the invariant culture when set; null stays null.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;

public class BRIDATOEntiteSectionAnalytique
{
    public string? Libelle { get; set; }

    private string? _n1;
    public string? n1
    {
        get => _n1;
        set => _n1 = value?.ToUpperInvariant();
    }

    private string? _n2;
    public string? n2
    {
        get => _n2;
        set => _n2 = value?.ToUpperInvariant();
    }

    private string? _n3;
    public string? n3
    {
        get => _n3;
        set => _n3 = value?.ToUpperInvariant();
    }
}
