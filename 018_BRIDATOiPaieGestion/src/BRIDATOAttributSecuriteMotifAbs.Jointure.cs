using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion
{
    partial class BRIDATOAttributSecuriteMotifAbs
    {
        /// <summary>
        /// Aucune jointure : la sécurité des motifs d'absence passe par le where.
        /// </summary>
        public string[] getTablesJointureSecurite(BRIDATOBddCnx cnx)
        {
            return null;
        }
    }
}
