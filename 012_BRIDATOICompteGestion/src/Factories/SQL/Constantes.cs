/*
 * Holds shared SQL fragments for the query factories: a minus sign used to negate a summed amount,
 * and parenthesised WHERE conditions that exclude simulated entries or filter on lettering and
 * journal nature.
 */
namespace BRIDATO.ICompte.Gestion.Factories.SQL
{
    public class Constantes
    {
        public const char SIGNE_MOINS = '-';

        private const string ECR_SIMU_REP = "SIMU_REP";
        private const string ECR_SIMU_EXT = "SIMU_EXT";

        public const string WHERE_NOT_SIMU = "((ecr_ref <> 'SIMU_REP') and (ecr_ref <> 'SIMU_EXT'))";
        
        /// <summary>
        /// NULL and empty lettering both count as unlettered. The lettered test (le_let &lt;&gt;
        /// '') leaves out NULL rows, so it never matches a NULL row.
        /// </summary>
        public const string WHERE_NOT_LETTRAGE = "((le_let is null) or (le_let = ''))";
        public const string WHERE_LETTRAGE = "(le_let <> '')";
        public const string WHERE_LETTRAGE_PARTIEL = "(le_let_partiel = '1')";

        public const string WHERE_NOT_HISTO_LETTRAGE = "((hle_let is null) or (hle_let = ''))";
        public const string WHERE_HISTO_LETTRAGE = "(hle_let <> '')";
        public const string WHERE_HISTO_LETTRAGE_PARTIEL = "(hle_let_partiel = '1')";

        public const string WHERE_RAN = "(journal.jnl_nature = 0)";
        public const string WHERE_NOT_RAN = "(journal.jnl_nature <> 0)";
    }
}
