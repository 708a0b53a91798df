/*
 * Saves follow-up rows through the base table only when the database version is at least 477.
 * Below that, the save does not reach the base and returns an empty array. The avcproductionadrs
 * property exposes the linked production rows.
 */
using System;
using BRIDATO.SQL;
using System.Linq;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableAvcproductionsuivi : BRIDATOTable<BRIDATOEnrAvcproductionsuivi>
    {
		public override BRIDATOEnrAvcproductionsuivi[] SauvegardeEnregistrements(BRIDATOEnrAvcproductionsuivi[] enregistrements)
		{
			if (cnx.getVersionBase() < 477) return new BRIDATOEnrAvcproductionsuivi[0];
			return base.SauvegardeEnregistrements(enregistrements);
		}

        public BRIDATOTableAvcproductionsuivi(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableAvcproductionsuivi(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrAvcproductionsuivi);
		}




		public BRIDATOEnrAvcproductionadr[] avcproductionadrs
		{
			get
			{
				return getArrayTableLie("avcproductionadrs").Cast<BRIDATOEnrAvcproductionadr>().ToArray();
			}
		}


	}
}
