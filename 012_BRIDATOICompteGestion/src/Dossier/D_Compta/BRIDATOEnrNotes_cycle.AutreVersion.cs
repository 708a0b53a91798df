/*
 * Declares the NOTES_CYCLE record, names BRIDATOTableNotes_cycle as its table type and uses the
 * sId string as its text form.
 */
using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
	[BRIDATOAttributTableBdd("NOTES_CYCLE")]
	public partial class BRIDATOEnrNotes_cycle : BRIDATOEnr
	{
		public BRIDATOEnrNotes_cycle()
		{
		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableNotes_cycle);
		}

		public override string ToString()
		{
			return this.private_sId.ToString();
		}
	}
}
