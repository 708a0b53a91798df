/*
 * Maps the VERSION table to a record with one integer column, VER_NUM, exposed as iId.
 * getTypeBRIDATOTable ties this record to BRIDATOTableVersion_c_compta, which copies iId to and
 * from VersionCCompta entities.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	[BRIDATOAttributTableBdd("VERSION", false, false)]
	public class BRIDATOEnrVersion_c_compta : BRIDATOEnr
	{
		#region Propriétés de la table

		[BRIDATOAttributRubriqueBdd("VER_NUM", false, "0", true)]
		private int private_iId = 0;
		#endregion

		public BRIDATOEnrVersion_c_compta()
		{

		}

		public override Type getTypeBRIDATOTable()
		{
			return typeof(BRIDATOTableVersion_c_compta);
		}


		#region Propriétés (pour faciliter l'accès aux données de la propriété)

		public int iId
		{
			get { return private_iId; }
			set
			{
				if (value != private_iId)
				{
					private_iId = value;
					AjouteHistoriqueModification("private_iId");
				}
			}
		}

		#endregion
	}
}
