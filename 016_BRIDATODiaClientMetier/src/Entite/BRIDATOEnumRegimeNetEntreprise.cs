/*
 * Explicit values 1 to 3, so 0 matches no regime.
 */
namespace BRIDATO.DiaClient.Metier.Entite;

public enum BRIDATOEnumRegimeNetEntreprise
{
    General = 1,    
    Agricole = 2,
    LeDeux = 3
}
