/*
 * Gathers the parameter keys of section ACDPAIEGED and reads or writes numeric values for them
 * through the connection's parameter store.
 */
namespace BRIDATO.DiaClient.Metier.BridatoPaie.GED
{
    public static class ParametreBridatoPaieGed
    {
        public const string Section = "ACDPAIEGED";

        #region Entrees
        public const string EntreeRacine = "ACDPAIE";
        public const string EntreeModeles = "MODELES";
        public const string EntreeTeledeclaration = "TELEDECLARATION";
        public const string EntreeTeledeclarationDsn = "DSN";
        public const string EntreeTeledeclarationDsnADeposer = "DSN_DEPOT";
        public const string EntreeTeledeclarationDsnHistoriqueDepot = "DSN_DEPOTHISTO";
        public const string EntreeTeledeclarationDsnReception = "DSN_RECEP";
        public const string EntreeTeledeclarationDsnFicheParamOC = "DSN_FP_OC";
        #endregion

        /// <summary>
        /// A missing or blank value gives 0, so callers cannot tell it apart from a stored zero.
        /// Any other text goes to long.Parse, so "42" gives 42 and non-numeric text throws.
        /// </summary>
        public static long GetParamLong(BRIDATOBddDiaClientCnx cnx, string entree) {
            var prm = cnx.parametres.getParamBDD(Section, entree);
            if (string.IsNullOrWhiteSpace(prm))
                return 0;
            return long.Parse(prm);
        }
        /// <summary>
        /// Writes the number as decimal text, which GetParamLong reads back to the same value.
        /// </summary>
        public static void SetParam(BRIDATOBddDiaClientCnx cnx, string entree, long valeur) {
            cnx.parametres.setParam(Section, entree, valeur.ToString());
        }
    }
}
