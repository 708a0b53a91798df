/*
 * Reads and completes per-client production rows, each tied to a production code and a yyyyMM
 * month. recupValeursPeriodesDossiers expands the filter's date range into months with
 * CalculPeriode. It loads the matching rows for the filter's clients and type into the inherited
 * enregistrements array, then attaches each row's follow-up logs. CompleteCodeManquants takes such
 * rows and adds blank placeholder rows for each month, code and client that lacks one. It can also
 * drop groups that have no stored row.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableAvcproductionadr : BRIDATOTable<BRIDATOEnrAvcproductionadr>
    {
		/// <summary>
		/// Appends "01" to each yyyyMM bound, walks day by day from the first to the last, and
		/// keeps each distinct month. The last month is reached because the end date is its first
		/// day. For 202401 to 202403, the 60-day span gives 202401, 202402, 202403. An end before
		/// the start yields only the start month.
		/// </summary>
		public string[] CalculPeriode(string debut, string fin, BRIDATOEnumAvcTypeProduction itype)
		{
            DateTime _debut = BRIDATODate.DateChaineVersDateTime(debut + "01");
            DateTime _fin = BRIDATODate.DateChaineVersDateTime(fin + "01");

            TimeSpan difference = _fin - _debut;
            List<string> tab = new List<string>();
			tab.Add(debut);

			for (int i = 1; i <= difference.Days; i++)
			{
							tab.Add(BRIDATODate.DateTimeVersDateChaine(_debut.AddDays(i), BRIDATODate.Format.AAAAMM));
			}

			var urls = tab.Distinct().ToArray();
			List<string> _resultat = new List<string>();
			foreach (var iind in urls)
			{
                _resultat.Add(iind);
                // For PAIE, each January month is followed by an extra month "00" of the same
                // year, so 202401 gives 202401 then 202400.
                if (iind.Substring(4, 2) == "01" && itype == BRIDATOEnumAvcTypeProduction.PAIE)
                {
                    string prem = "00";
					_resultat.Add(iind.Substring(0, 4) + prem);
				}
			}

			return _resultat.ToArray();
        }

        public BRIDATOEnrAvcproductionadr[] recupValeursPeriodesDossiers(BRIDATOAvcFiltre filtre)
		{
			string[] tabperiode = CalculPeriode(BRIDATO.Util.BRIDATODate.DateTimeVersDateChaine(filtre.debut, BRIDATODate.Format.AAAAMM), BRIDATO.Util.BRIDATODate.DateTimeVersDateChaine(filtre.fin, BRIDATODate.Format.AAAAMM),filtre.type);

            // The month list becomes an IN test on the row's month column, and the filter's " AND"
            // clauses are appended after it.
            string condition = outilSQL.construitConditionIn(tabperiode ,"AVCPRODADR_AAAAMM");


			if (filtre != null)
				condition += filtre.getConditionSQL(cnx);

			// "1" leaves the type unrestricted for TOUS; any other type is compared, quoted,
			// against its numeric value.
			string conditionType = "1";
            if(filtre.type != BRIDATOEnumAvcTypeProduction.TOUS)
            conditionType = "AVCPRODFAM_I_TYPE=" + outilSQL.Quote(Convert.ToInt16(filtre.type).ToString());

			// The month and filter tests are wrapped in parentheses before the client IN list and
			// the type test are added. Rows come back sorted by family order, then code order.
			SQLSelectEnregistrements("( "+ condition + " ) AND "
				+ outilSQL.construitConditionIn(filtre.tabadrid, "ADR_ID")  + " AND " + conditionType
                ,
				"AVCPRODFAM_I_ORDRE, AVCPROD_I_ORDRE");

			BRIDATOTableAvcproductionsuivilog tablogsuivi = new BRIDATOTableAvcproductionsuivilog(cnx);
			// Logs are fetched in one query for all loaded rows, and the query is skipped when no
			// row was loaded. Each group, keyed by the row id reached through its parent
			// follow-up, is stored on the matching row. Rows without logs keep their tblSuiviLog
			// unchanged.
			if (enregistrements.Length > 0)
			{
				BRIDATOEnrAvcproductionsuivilog[] lavcproductionsuivilog = tablogsuivi.recupValeursSuiviLog(enregistrements.Select(T => T.idId).ToArray());
				foreach (var grpsuiviLog in lavcproductionsuivilog.GroupBy(T => T.oAvcproductionsuivi.oAvcproductionadr.idId))
				{
					var produc = enregistrements.Where(T => T.idId == grpsuiviLog.Key).FirstOrDefault();
					if (produc != null)
						produc.tblSuiviLog = grpsuiviLog.ToArray();
				}
			}
			return enregistrements;
		}

        public BRIDATOEnrAvcproductionadr[] CompleteCodeManquants(BRIDATOEnrAvcproductionadr[] periode, long[] tabadrid, string debut, string fin , BRIDATOEnumAvcTypeProduction itype,bool masquelignevide)
        {
            BRIDATOTableAvcproduction tblAvcproduction = new BRIDATOTableAvcproduction(cnx);

            // On recupere les codes paie dans le periode
            var lprod = new List<BRIDATOEnrAvcproduction>(periode.Select(T => T.oAvcproduction).Distinct());

            // On ajoute les codes a afficher
            var lavcproductions = tblAvcproduction.recupCodesaAfficher(itype);
            lprod.AddRange(lavcproductions);

            // Deduplicating by sCode keeps the first object seen, so a code present in periode
            // keeps its loaded instance over the one from recupCodesaAfficher.
            lavcproductions = lprod.Distinct(new CompareBridatoEnrAVCProduction()).ToArray();

            // The result starts from every input row; placeholders are only appended to it.
            var ladr = new List<BRIDATOEnrAvcproductionadr>(periode);

            string[] tabperiode = this.CalculPeriode(debut, fin, itype);

            for (int icpt2 = 0; icpt2 < tabperiode.Length; icpt2++)
            {
                string speriode = tabperiode[icpt2];
                foreach (var code in lavcproductions)
                {
                    foreach (var adrid in tabadrid)
                    {
                        var ladrtemp = periode.Where(T => T.idAdr == adrid && T.oAvcproduction.sCode == code.sCode && T.sAaaamm == speriode).ToArray();
                        // Grouped codes need one row per group value. For bRegroup the values come
                        // from all of this client's input rows, whatever their code; for bRegroup2
                        // they come only from rows of this code. Empty values are skipped, so a
                        // client with no group value gets no placeholder for that code.
                        if (code.bRegroup)
                        {
                            var lNic = periode.Where(T => T.idAdr == adrid).Select(T => T.sRegroup).Distinct().ToArray();

                            foreach (var _nic in lNic)
                            {
                                if (string.IsNullOrEmpty(_nic))
                                    continue;
                                if (ladrtemp.Where(T => T.sRegroup == _nic).Count() == 0)
                                {
                                    // Placeholders carry empty date strings and do not set idId,
                                    // which the hiding pass below tells apart with its idId > 0
                                    // tests.
                                    var apro = new BRIDATOEnrAvcproductionadr() {  sAaaamm = speriode, dDateReal = "", dDatePrev = "", dDateValid = "", dDateRealForce = "", oAvcproduction = code, idAdr = adrid, sRegroup = _nic };
                                    ladr.Add(apro);
                                }

                            }
                        }
                        else if (code.bRegroup2)
                        {
                            var lJournal = periode.Where(T => T.oAvcproduction.sCode == code.sCode && T.idAdr == adrid).Select(T => T.sRegroup2).Distinct().ToArray();

                            foreach (var journal in lJournal)
                            {
                                if (string.IsNullOrEmpty(journal))
                                    continue;
                                if (ladrtemp.Where(T => T.sRegroup2 == journal).Count() == 0)
                                {
                                    var apro = new BRIDATOEnrAvcproductionadr() { sAaaamm = speriode, oAvcproduction = code, idAdr = adrid, dDateReal = "", dDatePrev = "", dDateValid = "", dDateRealForce = "", sRegroup = "", sRegroup2 = journal };
                                    ladr.Add(apro);
                                }
                            }

                        }
                        else
                        {
                            // An ungrouped code gets a single placeholder when this month has no
                            // row for it.
                            if (ladrtemp.Count() == 0)
                            {
                                var apro = new BRIDATOEnrAvcproductionadr() { sAaaamm = speriode, oAvcproduction = code, idAdr = adrid, dDateReal = "", dDatePrev = "", dDateValid = "", dDateRealForce = "", sRegroup = "" };
                                ladr.Add(apro);
                            }
                        }


                    }
                }
            }

            // Keys are unique after the sCode deduplication; each matching row then points to the
            // one production object kept for its code.
            var laprod = lavcproductions.ToDictionary(T => T.sCode);

            foreach (var item in ladr)
            {
                if (laprod.Keys.Contains(item.oAvcproduction.sCode))
                {
                    BRIDATOEnrAvcproduction amt = laprod[item.oAvcproduction.sCode];
                    item.oAvcproduction = amt;
                }
            }
            // With masquelignevide, removals are gathered in ladrdel and applied only after the
            // loops, so every test sees the full list.
            if (masquelignevide)
            
            {
                var ladrdel = new List<BRIDATOEnrAvcproductionadr>();
                foreach (var code in lavcproductions)
                {
                    foreach (var adrid in tabadrid)
                    {
                        var ladrtemp = ladr.Where(T => T.idAdr == adrid && T.oAvcproduction.sCode == code.sCode).ToArray();
                        if (code.bRegroup)
                        {
                            var lNic = ladr.Where(T => T.idAdr == adrid).Select(T => T.sRegroup).Distinct().ToArray();

                            foreach (var _nic in lNic)
                            {
                                if (string.IsNullOrEmpty(_nic))
                                    continue;
                                // When a group value lacks a stored row, only that group's rows of
                                // this code and client are removed.
                                if (ladrtemp.Where(T => T.sRegroup == _nic && T.idId > 0).Count() == 0)
                                {

                                    ladrdel.AddRange(ladrtemp.Where(T => T.sRegroup == _nic));

                                }

                            }
                        }
                        else if (code.bRegroup2)
                        {


                            var lJournal = ladr.Where(T => T.oAvcproduction.sCode == code.sCode && T.idAdr == adrid).Select(T => T.sRegroup2).Distinct().ToArray();

                            foreach (var journal in lJournal)
                            {
                                if (string.IsNullOrEmpty(journal))
                                    continue;

                                // For bRegroup2, a journal with no stored row removes every row of
                                // this code and client, across all journals and months.
                                if (ladrtemp.Where(T => T.sRegroup2 == journal && T.idId > 0).Count() == 0)
                                {

                                    ladrdel.AddRange(ladrtemp);

                                }

                            }
                        }
                        else
                        {
                            // An ungrouped code is dropped for a client when none of its rows over
                            // the whole period is stored.
                            if (ladrtemp.Where(T => T.idId > 0).Count() == 0)
                            {

                                ladrdel.AddRange(ladrtemp);

                            }
                        }
                    }
                }

                foreach (var item in ladrdel)
                {
                    ladr.Remove(item);
                }
            }

            return ladr.ToArray();
        }

        /// <summary>
        /// Matches on client, code, month and sRegroup only, and sRegroup2 is not part of the
        /// match. Returns the first loaded row, or null when the query finds none.
        /// </summary>
        public BRIDATOEnrAvcproductionadr recupEnregistrement(BRIDATOEnrAvcproductionadr valeur)
		{
			if (SQLSelectEnregistrements("AVCPRODUCTIONADR.ADR_ID= " + valeur.idAdr
				+ " AND AVCPRODUCTION.AVCPROD_CODE= " + outilSQL.Quote(valeur.oAvcproduction.sCode)
				+ " AND " + "AVCPRODUCTIONADR.AVCPRODADR_AAAAMM=" + outilSQL.Quote(valeur.sAaaamm)
				+ " AND " + "AVCPRODUCTIONADR.AVCPRODADR_REGROUP=" + outilSQL.Quote(valeur.sRegroup), "", "") > 0)
				return enregistrements[0];
			else
				return null;
		}

        

		private class CompareBridatoEnrAVCProduction : IEqualityComparer<BRIDATOEnrAvcproduction>
        {
            /// <summary>
            /// Two records are equal when their sCode matches, which lets Distinct and ToDictionary
            /// treat separately loaded objects as one code.
            /// </summary>
            public bool Equals(BRIDATOEnrAvcproduction x, BRIDATOEnrAvcproduction y)
            {
                return x.sCode == y.sCode;
            }

            public int GetHashCode(BRIDATOEnrAvcproduction obj)
            {
                return obj.sCode.GetHashCode();
            }
        }

        public BRIDATOTableAvcproductionadr(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTableAvcproductionadr(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrAvcproductionadr);
		}




		public BRIDATOEnrAvcproduction[] avcproductions
		{
			get
			{
				// Rows of the linked table named avcproductions, cast to production records.
				return getArrayTableLie("avcproductions").Cast<BRIDATOEnrAvcproduction>().ToArray();
			}
		}


	}
}
