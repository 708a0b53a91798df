/*
 * Defines the table type for BRIDATOEnrLcharge: its constructors pass the connection and archive
 * flag to the base, and echarges casts the list fetched under "echarges" to BRIDATOEnrEcharge[].
 */
using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
	internal class BRIDATOTableLcharge : BRIDATOTable<BRIDATOEnrLcharge>
	{
		public BRIDATOTableLcharge(BRIDATOBddCnx bddcnx) : base(bddcnx, false) {}

		internal BRIDATOTableLcharge(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {}

		protected override Type getTypeEnregistrement()
		{
			return typeof (BRIDATOEnrLcharge);
		}

		public BRIDATOEnrEcharge[] echarges
		{
			get { return getArrayTableLie("echarges").Cast<BRIDATOEnrEcharge>().ToArray(); }
		}
	}
}
