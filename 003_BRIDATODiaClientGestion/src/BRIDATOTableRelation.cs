using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Relations d'un dossier (associés, banques, correspondants) : table RELATION.
    /// </summary>
    internal class BRIDATOTableRelation : BRIDATOTable<BRIDATOEnrRelation>
    {
        public BRIDATOTableRelation(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableRelation(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrRelation);
        }

        /// <summary>Charge les relations de type banque (RELTYPE_B_BANQUE) répondant au filtre.</summary>
        internal int getBanques(BRIDATOFiltreRelation filtre)
        {
            return SQLSelectEnregistrements(filtre.getConditionSQL(cnx) + " AND RELATION_TYPE.RELTYPE_B_BANQUE=1");
        }
    }
}
