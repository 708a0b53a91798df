/*
 * Loads and saves follow-up log rows. Each query and save method first returns an empty array when
 * the database version is below 477. Otherwise a query method builds a condition, runs
 * SQLSelectEnregistrements and returns the inherited enregistrements array. Logs can be selected
 * by production row ids, by entity, recipient and type, by a BRIDATOAvcSuiviFiltre, or by
 * follow-up ids.
 */
using System;
using BRIDATO.SQL;
using System.Linq;
using System.Data;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableAvcproductionsuivilog : BRIDATOTable<BRIDATOEnrAvcproductionsuivilog>
    {
		/// <summary>
		/// There is no guard for an empty id list here; recupValeursPeriodesDossiers calls this
		/// only when it has loaded rows.
		/// </summary>
		public BRIDATOEnrAvcproductionsuivilog[] recupValeursSuiviLog(long[] tabAvcProdAdrId)
		{
			if (cnx.getVersionBase() < 477) return new BRIDATOEnrAvcproductionsuivilog[0];

			string sSQl = outilSQL.construitConditionIn(tabAvcProdAdrId, "AVCPRODUCTIONSUIVI.AVCPRODADR_ID");
			SQLSelectEnregistrements(sSQl, "", "");
			return enregistrements;
		}

		public BRIDATOEnrAvcproductionsuivilog[] recupValeursSuiviLog(string sInfent, string sDestinataire, int iTypeSuivi)
		{
			if (cnx.getVersionBase() < 477) return new BRIDATOEnrAvcproductionsuivilog[0];

		
			// Starts from "1" so optional clauses can be appended. Entity and recipient are
			// optional, but the type is always compared, even when it is 0.
			string sSQl ="1";
			//entité
			if (!string.IsNullOrEmpty(sInfent))
				sSQl += " AND " + outilSQL.construitConditionEgal(sInfent, "AVCPRODSUIVI_INFENT");
			//destinataire
			if (!string.IsNullOrEmpty(sDestinataire))
				sSQl += " AND " + outilSQL.construitConditionEgal(sDestinataire, "AVCPRODSUIVI_DESTINATAIRE");
			//type de suivi
			sSQl += " AND " + outilSQL.construitConditionEgal(iTypeSuivi, "AVCPRODSUIVILOG_TYPE_SUIVI");
			
			SQLSelectEnregistrements(sSQl, "", "");
			return enregistrements;
		}

		public BRIDATOEnrAvcproductionsuivilog[] recupValeursSuiviLogFromFiltre(BRIDATOAvcSuiviFiltre filtre)
		{
			if (cnx.getVersionBase() < 477) return new BRIDATOEnrAvcproductionsuivilog[0];

			// The filter's condition is complete on its own because it starts from "1".
			SQLSelectEnregistrements(filtre.getConditionSQL(cnx), "", "");
			return enregistrements;
		}

		public BRIDATOEnrAvcproductionsuivilog[] recupValeursSuiviLogFromSuiviId(long[] tblId)
		{
			if (cnx.getVersionBase() < 477) return new BRIDATOEnrAvcproductionsuivilog[0];
			// An empty id list returns at once, without running a query.
			if (tblId.Length == 0) return new BRIDATOEnrAvcproductionsuivilog[0];

			var s = outilSQL.construitConditionIn(tblId, "AVCPRODUCTIONSUIVI.AVCPRODSUIVI_ID");
			SQLSelectEnregistrements(s, "", "");
			return this.enregistrements;
		}

		public override BRIDATOEnrAvcproductionsuivilog[] SauvegardeEnregistrements(BRIDATOEnrAvcproductionsuivilog[] enregistrements)
		{
			if (cnx.getVersionBase() < 477) return new BRIDATOEnrAvcproductionsuivilog[0];
			return base.SauvegardeEnregistrements(enregistrements);
		}

        public BRIDATOTableAvcproductionsuivilog(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableAvcproductionsuivilog(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrAvcproductionsuivilog);
		}




		public BRIDATOEnrAvcproductionsuivi[] avcproductionsuivis
		{
			get
			{
				return getArrayTableLie("avcproductionsuivis").Cast<BRIDATOEnrAvcproductionsuivi>().ToArray();
			}
		}


	}
}
