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
    }
}
