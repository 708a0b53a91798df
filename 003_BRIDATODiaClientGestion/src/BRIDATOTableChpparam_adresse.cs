using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Valeurs des champs paramétrables des dossiers (CHPPARAM_ADRESSE).
    /// </summary>
    internal class BRIDATOTableChpparam_adresse : BRIDATOTable<BRIDATOEnrChpparam_adresse>
    {
        public BRIDATOTableChpparam_adresse(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableChpparam_adresse(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrChpparam_adresse);
        }

        /// <summary>Valeur du champ paramétrable (colonne de CHPPARAM_ADRESSE) du dossier, null sans valeur.</summary>
        internal object getValeur(BRIDATOEnrAdresse adresse, string sRubrique)
        {
            if (adresse == null) return null;
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                if (sql.Exec("SELECT " + sRubrique + " FROM CHPPARAM_ADRESSE WHERE ADR_ID=" + adresse.idId.ToString()) && sql.Suivant())
                    return sql.Col(0);
            }
            return null;
        }
    }
}
