using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.SQL
{
	/// <summary>
	/// Classe interne à la sync uniquement accessible depuis BRIDATO sql.
	/// </summary>
	internal class BRIDATOSync
	{
		/// <summary>
		/// Only used to read the log flag, the replica id and the replication settings, and to run
		/// the key lookups; with no connection, Sync and SyncBlob do nothing.
		/// </summary>
		private BRIDATOBddCnx cnx; // La connexion - Necessaire à la log de requete ,sinon inutilisé
		public enum BRIDATOSyncTypeRq
		{
			REQ_INSERT =1,
			REQ_UPDATE = 2,
			REQ_DELETE = 3,
			REQ_REPLACE = 4,
			REQ_FORCE = 5
		}

		private Dictionary<string, BRIDATOEnrParamReplique> _paramReplique;

		/// <summary>
		/// Loaded once, on first use, from the settings rows whose PARAMREP_RUBRIQUE is not empty,
		/// keyed by table name. A duplicate table name makes ToDictionary throw.
		/// </summary>
		private Dictionary<string, BRIDATOEnrParamReplique> paramReplique

		{
			get
			{
				if (this.cnx != null && this._paramReplique == null)
				{
					BRIDATOTableParamReplique tableParamReplique = new BRIDATOTableParamReplique(this.cnx);
					this._paramReplique = tableParamReplique.recupParametrageReplique();
				}
				return this._paramReplique;
			}
		}

		/// <summary>
		/// Ne pas utiliser cnx.logRequetes!
		/// </summary>
		public bool LogRequete { 
			// The flag is read from the connection once and then cached, so a change on the
			// connection is not seen by this instance.
			get { if(cnx != null)
				{
					if (!_LogRequete.HasValue)
					{
						_LogRequete = cnx.logRequetes();
					}
					return _LogRequete.Value;
				}
				return false;
			} 
		}
		private bool? _LogRequete = null;

		private long? _RepId = null;
		/// <summary>
		/// Without a connection _RepId stays null and reading .Value throws; callers only read it
		/// after LogRequete has returned true, which needs a connection.
		/// </summary>
		public long RepId
		{
			get
			{
				if (cnx != null)
				{
					if (!_RepId.HasValue)
					{
						_RepId = cnx.getRepId();
					}					
				}
				return _RepId.Value;
			}
		}
		public BRIDATOSync(BRIDATOBddCnx _cnx)
		{
			this.cnx = _cnx;
		}
		/// <summary>
		/// Synchronise la table cible avec la base de donnée maitre.
		/// Defini si il faut faire un TMS ou non et remplit le log null si rien n'est a sync.
		/// </summary>
		/// <param name="sReqSQL">La requete executee</param>
		/// <param name="TypeReq">Le type de requete</param>
		/// <param name="enregistrement">L'enregistrement actualisé/ Null si sRequete une liste des elements a mettre a jour / 
		/// Ne jamais lui passer un log ou alors les cron des versions des nomades vont devenir fou!</param>
		public void Sync(string sReqSQL, BRIDATOSyncTypeRq TypeReq=BRIDATOSyncTypeRq.REQ_FORCE, BRIDATOEnr enregistrement=null)
		{
			if (this.LogRequete)
			{
				if (enregistrement is BRIDATOEnrLog || enregistrement is BRIDATOEnrLogCles)
					return;

				//Entete du log
				BRIDATOEnrLog log = new BRIDATOEnrLog();
				BRIDATOEnrLogCles[] cles = null;
				// The codes written are the enum values; keep both in step if the enum changes.
				switch (TypeReq)
				{
					case BRIDATOSyncTypeRq.REQ_INSERT: log.iTypereq = 1; break;
					case BRIDATOSyncTypeRq.REQ_UPDATE: log.iTypereq = 2; break;
					case BRIDATOSyncTypeRq.REQ_DELETE: log.iTypereq = 3; break;
					case BRIDATOSyncTypeRq.REQ_REPLACE: log.iTypereq = 4; break;
					case BRIDATOSyncTypeRq.REQ_FORCE: log.iTypereq = 5; break;
				}
				log.idRep = this.RepId;
				log.sRequete = sReqSQL;
				log.sDate = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.AAAAMMJJ);
				log.sHeure = BRIDATOHeure.DateTimeToHeure(DateTime.Now, BRIDATOHeure.Format.HHMMSS);
				//Relation avec l'objet
				if (enregistrement != null)
				{
					Type tEnr = enregistrement.GetType();
					char cTypeShema = 'A';
					BRIDATOAttributTableBdd schemaEnr = BRIDATOTable<BRIDATOEnr>.getShemaClass(tEnr, ref cTypeShema, true);
                    // Throws if the primary key value is null, so a record must have its key set
                    // before it is synced.
                    string sCleVal = schemaEnr.rubriqueClePrimaire.property.GetValue(enregistrement).ToString();
					
					BRIDATOEnrParamReplique param = getParamTable(schemaEnr.sNomTable);
					
					//Remplissage entete
					log.sTable = schemaEnr.sNomTable;
					log.sNomPrimary = schemaEnr.rubriqueClePrimaire.sNomRubrique;

					if (param != null)
					{
						// No master table: the keys are read straight from the record (or from its
						// joined sub-schemas) and give exactly one key row.
						if (param.sTableMaitre == "")//Pas de table maitre
						{
							cles = new BRIDATOEnrLogCles[1];
							cles[0] = genereLogCles(param, enregistrement, schemaEnr);
							cles[0].sPrimaryVal = sCleVal;
						}
						else //Multi cles requete SQL imbriquée
						{
							using (BRINOREL matable = new BRINOREL(cnx))
							{
								string sReq="";									
								// With no linked column the master table is filtered on this
								// table's primary key name, so that column must exist under the
								// same name in the master table.
								if (string.IsNullOrEmpty(param.sRubriquesLiée))
								{
									sReq = "SELECT distinct " + param.sRubriquesFiltre + " FROM " + param.sTableMaitre + " WHERE " + log.sNomPrimary + "='" + echappeValeurSql(sCleVal) + "'";
								}
								else
								{
									string sValRubliee=getValeurRubriqueliée(param.sRubriquesLiée, schemaEnr, enregistrement);
									// A linked value of "0" means no parent yet, so nothing is
									// logged at all, not even the header.
									if(sValRubliee=="0")
										return;
									sReq = "SELECT distinct " + param.sRubriquesFiltre + " FROM " + param.sTableMaitre + " WHERE " + param.sRubriquesLiée + "='" + echappeValeurSql(sValRubliee) + "'";
								}
								List<BRIDATOEnrLogCles> lstCles = new List<BRIDATOEnrLogCles>();
								// If the query fails, cles stays null and the header is saved
								// without keys; if it returns no rows, an empty array is saved,
								// which also leaves the header without keys.
								if (matable.Exec(sReq))
								{
									while (matable.Suivant())
									{
                                        BRIDATOEnrLogCles cl = new BRIDATOEnrLogCles();
                                        cl.sPrimaryVal = sCleVal;
										int iCol;

										// A key column is copied only when the settings ask for it
										// and the query actually returned it; otherwise it stays
										// at its default.
										iCol = matable.getIndexColonne("ADR_ID");
										if (param.bAdrId && iCol >= 0)
											cl.idAdr = matable.ColInt(iCol);

										iCol = matable.getIndexColonne("EXO_CODE");
										if (param.bExoCode && iCol >=0)
											cl.sExoCode = matable.Col(iCol);

										iCol = matable.getIndexColonne("COL_CODE");
										if (param.bColCode && iCol >= 0)
											cl.sColCode = matable.Col(iCol);

										lstCles.Add(cl);
									}
									cles = lstCles.ToArray();
								}
							}
						}
					}
				}
				// Runs even when enregistrement is null, giving a header with no table link;
				// genereLogPourNomade upper-cases sTable and sNomPrimary only when they are
				// set.
				genereLogPourNomade(log, cles);
			}
		}

		/// <summary>
		/// Synchronise la table cible avec la base de donnée maitre.Pour une ETIQUETTE
		/// Defini si il faut faire un TMS ou non et remplit le log null si rien n'est a sync.
		/// </summary>
		/// <param name="sReqSQL">La requete executee - Pour les inserts cette requete peut etre null</param>
		/// <param name="TypeReq"></param>
		/// <param name="schema">Le schema de la table</param>
		/// <param name="cleprimaire">La valeur de la cle primaire</param>
		public void SyncBlob(string sReqSQL, BRIDATOSyncTypeRq TypeReq, BRIDATOAttributTableBdd schema, Object cleprimaire)
		{
			if (this.LogRequete)
			{
				//Entete du log
				BRIDATOEnrLog log = new BRIDATOEnrLog();
				BRIDATOEnrLogCles[] cles = null;
				switch (TypeReq)
				{
					case BRIDATOSyncTypeRq.REQ_INSERT: log.iTypereq = 1; break;
					case BRIDATOSyncTypeRq.REQ_UPDATE: log.iTypereq = 2; break;
					case BRIDATOSyncTypeRq.REQ_DELETE: log.iTypereq = 3; break;
					case BRIDATOSyncTypeRq.REQ_REPLACE: log.iTypereq = 4; break;
					case BRIDATOSyncTypeRq.REQ_FORCE: log.iTypereq = 5; break;
				}
				log.idRep = this.RepId;
				// The binary parameter is replaced by a placeholder so that the stored statement
				// does not carry the blob. A null sReqSQL is stored as null.
				log.sRequete = sReqSQL?.Replace("@file", "{WDMemoBinaire(fake)}");
				log.sDate = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.AAAAMMJJ);
				log.sHeure = BRIDATOHeure.DateTimeToHeure(DateTime.Now, BRIDATOHeure.Format.HHMMSS);
				//Relation avec l'objet
				log.sNomPrimary = schema.rubriqueClePrimaire.sNomRubrique;

				//Extraction du numero de fichier attaché				
				string snomtable = schema.sNomTable.ToUpper();
				if (snomtable.IndexOf(".") > -1)
					snomtable = snomtable.Substring(snomtable.IndexOf(".") + 1);
				string[] decomptable = snomtable.Split('_');

				log.sTable = snomtable;

				//recherche paramreplique de la table
				string sNomParamRep = decomptable[0];
                // Only DOCBLOB and PANIERE get key rows. EMAILBLOB is never logged. Any other
                // prefix is logged as a header only.
                switch (sNomParamRep)
                {
					case "DOCBLOB":
						snomtable = decomptable[0];
						break;
					case "EMAILBLOB":
						snomtable = decomptable[0];
						return;//Les emails blob ne sont pas logué!
					case "PANIERE": //Pas de traduction normalement
						snomtable = "PANIERE_BLOB";
						break;
					default:
						genereLogPourNomade(log, cles);
						return;
				}				
				// Throws FormatException if the last part of the name is not numeric, e.g.
				// "DOCBLOB_12" gives 12, but "DOCBLOB_X" fails.
				long iNumCol = Convert.ToInt64(decomptable[decomptable.Length - 1]);
				BRIDATOEnrParamReplique param = getParamTable(snomtable);
				if (param == null)
					return;

				using (BRINOREL matable = new BRINOREL(cnx))
				{
					string sReq = "SELECT distinct " + param.sRubriquesFiltre + " FROM " + param.sTableMaitre + " WHERE " + schema.rubriqueClePrimaire.sNomRubrique + "='" + echappeValeurSql(cleprimaire.ToString()) + "' AND ADR_ID=" + iNumCol.ToString();
					List<BRIDATOEnrLogCles> lstCles = new List<BRIDATOEnrLogCles>();
					if (matable.Exec(sReq))
					{
						while (matable.Suivant())
						{
                            BRIDATOEnrLogCles cl = new BRIDATOEnrLogCles();
                            cl.sPrimaryVal = cleprimaire.ToString();
							int iCol;

							iCol = matable.getIndexColonne("ADR_ID");
							if (param.bAdrId && iCol >= 0)
								cl.idAdr = matable.ColInt(iCol);

							iCol = matable.getIndexColonne("EXO_CODE");
							if (param.bExoCode && iCol >= 0)
								cl.sExoCode = matable.Col(iCol);

							iCol = matable.getIndexColonne("COL_CODE");
							if (param.bColCode && iCol >= 0)
								cl.sColCode = matable.Col(iCol);

							lstCles.Add(cl);
						} 
						// A row with no match in the pivot table still gets one key row, so the
						// change still reaches the copies; the address comes from the table-name
						// suffix only when ADR_ID is among the filter columns.
						if(lstCles.Count==0)
						{
							//Pas de cles en table pivot , pas besoin d'en mettre pour le fonctionnement de la sync
							BRIDATOEnrLogCles cl = new BRIDATOEnrLogCles();
							cl.sPrimaryVal = cleprimaire.ToString();
							if(param.bAdrId && param.sRubriquesFiltre.IndexOf("ADR_ID")>=0)
								cl.idAdr = iNumCol;

							lstCles.Add(cl);
						}
                        cles = lstCles.ToArray();
					}
				}
				
				genereLogPourNomade(log, cles);
			}
		}
		/// <summary>
		/// Doubles backslashes first, then single quotes, so that the backslash added for a quote
		/// is not doubled again: a'b\c becomes a''b\\c.
		/// </summary>
		private static string echappeValeurSql(string sValeur)
		{
			if (sValeur == null)
				return sValeur;
			return sValeur.Replace("\\", "\\\\").Replace("'", "''");
		}
		/// <summary>
		/// First looks for the column on the record itself; if it is not found, looks in the joined
		/// sub-schemas and returns the value of the join field. Throws when neither has it.
		/// </summary>
		private static string getValeurRubriqueliée(string snomRubrique, BRIDATOAttributTableBdd attributTable, BRIDATOEnr enregistrement)
        {
			try
			{
				return attributTable.tabRubrique.Where(T => T.sNomRubrique.ToUpper() == snomRubrique.ToUpper()).First().property.GetValue(enregistrement).ToString();
			}
			catch (Exception)
			{
			}
			try
			{
				foreach (BRIDATOAttributTableBdd schemaSub in attributTable.tabTables)
				{
					if (schemaSub.tabRubrique.Where(T => T.sNomRubrique.ToUpper() == snomRubrique.ToUpper()).FirstOrDefault() != null)
					{
						return schemaSub.conditionJointure.property.GetValue(enregistrement).ToString();
					}
				}
			}
			catch (Exception)
            {
            }
			throw new BRIDATOException("Erreur log requête, rubrique "+snomRubrique+" introuvable.");
		}
		/// <summary>
		/// Each requested key is taken from the record's own column, or else from the primary key
		/// of a joined sub-record whose key column has that name. A missing column or a cast
		/// failure is reported as a BRIDATOException.
		/// </summary>
		private static BRIDATOEnrLogCles genereLogCles(BRIDATOEnrParamReplique paramRep,BRIDATOEnr enregistrement,BRIDATOAttributTableBdd shema)
		{
            BRIDATOEnrLogCles cle = new BRIDATOEnrLogCles();
			Type tEnr = enregistrement.GetType();
            IEnumerable<BRIDATOAttributRubriqueBdd> tabRubrique = shema.tabRubrique; //ne pas gérer la gestion d'erreur ici , on part du principe que le parametrage replique est renseigné en fonction de la structure de la table

			if (paramRep.bAdrId)
			{
				try
				{
					BRIDATOAttributRubriqueBdd[] rub = tabRubrique.Where(T => T.sNomRubrique == "ADR_ID").ToArray();
					// When a joined table supplies no matching key, the field stays unset and no
					// error is raised.
					if (rub.Length == 0 && shema.tabTables != null)
					{
						foreach (BRIDATOAttributTableBdd schemaSub in shema.tabTables)
						{
							if (schemaSub.rubriqueClePrimaire.sNomRubrique == "ADR_ID")
							{
								cle.idAdr = (long)schemaSub.rubriqueClePrimaire.property.GetValue(schemaSub.conditionJointure.property.GetValue(enregistrement));
								break;
							}
						}
					}
					else
					{
						cle.idAdr = (long)rub[0].property.GetValue(enregistrement);
					}
				}
				catch (Exception)
				{
					throw new BRIDATOException("Erreur log requête, rubrique ADR_ID introuvable dans "+tEnr); 
				}
			}
			if (paramRep.bExoCode)
			{
				try
				{
					BRIDATOAttributRubriqueBdd[] rub = tabRubrique.Where(T => T.sNomRubrique == "EXO_CODE").ToArray();
					if (rub.Length == 0 && shema.tabTables != null)
					{ 
						foreach (BRIDATOAttributTableBdd schemaSub in shema.tabTables)
						{
							if (schemaSub.rubriqueClePrimaire.sNomRubrique == "EXO_CODE")
							{
								cle.sExoCode = (string)schemaSub.rubriqueClePrimaire.property.GetValue(schemaSub.conditionJointure.property.GetValue(enregistrement));
								break;
							}
						}
					}
					else
					{
						cle.sExoCode = (string)rub[0].property.GetValue(enregistrement);
					}
				}
				catch (Exception)
				{
					throw new BRIDATOException("Erreur log requête, rubrique EXO_CODE introuvable dans " + tEnr);
				}
			}
			if (paramRep.bColCode)
			{
				try
				{
					BRIDATOAttributRubriqueBdd[] rub = tabRubrique.Where(T => T.sNomRubrique == "COL_CODE").ToArray();
					if (rub.Length == 0 && shema.tabTables != null)
					{
						foreach (BRIDATOAttributTableBdd schemaSub in shema.tabTables)
						{
							if (schemaSub.rubriqueClePrimaire.sNomRubrique == "COL_CODE")
							{
								cle.sColCode = (string)schemaSub.rubriqueClePrimaire.property.GetValue(schemaSub.conditionJointure.property.GetValue(enregistrement));
								break;
							}
						}
					}
					else
					{
						cle.sColCode = (string)rub[0].property.GetValue(enregistrement);
					}
				}
				catch (Exception)
				{
					throw new BRIDATOException("Erreur log requête, rubrique COL_CODE introuvable dans " + tEnr);
				}
			}
			return cle;
		}

        /// <summary>
        /// The key rows are saved only after the header has an id (idId &gt; 0), because each one
        /// points to it through idLog. Null codes become "" and all codes are upper-cased.
        /// </summary>
        private void genereLogPourNomade(BRIDATOEnrLog log,BRIDATOEnrLogCles[] cles=null)
		{			
			BRIDATOTableLog tablog = new BRIDATOTableLog(this.cnx);
			log.sTable = log.sTable?.ToUpper();
			log.sNomPrimary = log.sNomPrimary?.ToUpper();
			log = tablog.SauvegardeLog(log);
            if (log.idId > 0 && cles != null && cles.Length > 0)
            {
                foreach (BRIDATOEnrLogCles cle in cles)
                {
                    cle.sColCode = string.IsNullOrEmpty(cle.sColCode) ? "" : cle.sColCode.ToUpper();
                    cle.sExoCode = string.IsNullOrEmpty(cle.sExoCode) ? "" : cle.sExoCode.ToUpper();
                    cle.idLog = log.idId;
                }
                BRIDATOTableLogCles tablogcles = new BRIDATOTableLogCles(this.cnx);
                tablogcles.SauvegardeCles(cles);
            }
        }

		private BRIDATOEnrParamReplique getParamTable(string sNomTable)
		{
			if (this.paramReplique.ContainsKey(sNomTable))
				return this.paramReplique[sNomTable];
			return null;
		}
	}

	/// <summary>
	/// Acces a la table de log
	/// </summary>
	internal class BRIDATOTableLog : BRIDATOTable<BRIDATOEnrLog>
	{
		public BRIDATOTableLog(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
			// Turned off so that saving the log through the data layer does not itself trigger
			// another sync entry.
			_bLogRequeteSiNomade = false;
		}
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrLog);
		}
		internal BRIDATOEnrLog SauvegardeLog(BRIDATOEnrLog log)
		{
			return this.SauvegardeEnregistrement(log);
		}
	}

	/// <summary>
	/// Acces a la table de log des cles
	/// </summary>
	internal class BRIDATOTableLogCles : BRIDATOTable<BRIDATOEnrLogCles>
	{
		public BRIDATOTableLogCles(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
			_bLogRequeteSiNomade = false;
		}
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrLogCles);
		}
		internal void SauvegardeCles(BRIDATOEnrLogCles[] cles)
		{
			this.SauvegardeEnregistrements(cles);
		}
	}

	/// <summary>
	/// Acces a la table de parametre de replique
	/// </summary>
	internal class BRIDATOTableParamReplique : BRIDATOTable<BRIDATOEnrParamReplique>
	{
		public BRIDATOTableParamReplique(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
		{
		}
		protected override Type getTypeEnregistrement()
		{
			return typeof(BRIDATOEnrParamReplique);
		}
		public Dictionary<string, BRIDATOEnrParamReplique> recupParametrageReplique()
		{
			base.SQLSelectEnregistrements("PARAMREP_RUBRIQUE<>''");
			return enregistrements.ToDictionary(T => T.sTable, U => U);
		}
	}

}
