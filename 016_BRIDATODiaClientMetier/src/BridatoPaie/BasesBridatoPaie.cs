/*
 * Builds lowercase database names for an address by putting a payroll or DSN prefix before the
 * address's sCode, so both names share one rule.
 */
#region Using directives
using BRIDATO.DiaClient.Gestion;
#endregion

namespace BRIDATO.DiaClient.Metier.BridatoPaie;

public static class BasesBridatoPaie
{

    #region Constantes

    public const string CPaieBridato = "c_paieacd";
    public const string CSuperviseurPaie = "c_superviseur_paie";

    public const string PrefixeBasePaie = "paie_";
    public const string PrefixeBaseDsn = "dsn_";

    #endregion

    #region Méthodes

    private static string FournirNomBaseAvecPrefixe(BRIDATOEnrAdresse adr, string prefixe)
    {
        // The prefix and the code are lowercased together, so an sCode of "AB12" with the payroll
        // prefix gives "paie_ab12".
        return (prefixe + adr.sCode).ToLower();
    }

    public static string FournirNomBasePaie(BRIDATOEnrAdresse adr)
    {
        return FournirNomBaseAvecPrefixe(adr, PrefixeBasePaie);
    }

    public static string FournirNomBaseDsn(BRIDATOEnrAdresse adr)
    {
        return FournirNomBaseAvecPrefixe(adr, PrefixeBaseDsn);
    }

    #endregion

}
