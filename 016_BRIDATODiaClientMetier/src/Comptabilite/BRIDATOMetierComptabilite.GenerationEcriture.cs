/*
 * Inserts an accounting entry built from an entity through the compta web service, along with its
 * lines, due dates, analytic splits and periodic charges, and then updates balances in a
 * background task. GenererEcriture inserts the header first to get its code, then inserts each
 * line under that code and hangs each line's children on the line's code. If an exception occurs,
 * it deletes the header and, when the service is Migre, the child rows. Only when no error was
 * collected does it start MajBalanceAsync, which uses its own connection and a SEMAPHORE row named
 * MAJBALANCE to serialise balance updates.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite
{
	using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
	using BRIDATO.DiaClient.Metier.Comptabilite.Enums;
	using BRIDATO.DiaClient.Metier.Comptabilite.Enums.API;
	using BRIDATO.DiaClient.Metier.Comptabilite.Modeles;
	using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
	using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
	using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
	using BRIDATO.DiaClient.Metier.ComptabilitePublie;
	using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles;
	using BRIDATO.SQL;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.OleDb;
	using System.Linq;
	using System.Text;
	using System.Threading.Tasks;
	using Bridato.UtilsDivers;

	public partial class BRIDATOMetierComptabilite : BRIDATOMetier
	{
		/// <summary>
		/// Convenience overload that discards the generated entry and returns only the error list.
		/// </summary>
		public List<ErreurEcriture> GenererEcriture(BRIDATOEntiteEcriture entiteEcriture)
		{
			return GenererEcriture(entiteEcriture, out _);
		}

		/// <summary>
		/// Picks the author stored as both origin and entry collaborator: the collaborator code if
		/// the connection is a collaborator with a non-blank code, else AUTEUR_CLIENT_API for a
		/// client, else AUTEUR_ACCES_CLIENT. A collaborator with a blank code falls through to the
		/// client checks.
		/// </summary>
		private string RecupererAuteurEcritureApi()
		{
			if (_cnxDia.estUnCollaborateur)
			{
				if (!string.IsNullOrWhiteSpace(_cnxDia.collabEnCours?.sCode))
				{
					return _cnxDia.collabEnCours.sCode;
				}
			}

			if (_cnxDia.estUnClient)
			{
				return AUTEUR_CLIENT_API;
			}

			return AUTEUR_ACCES_CLIENT;
		}

		/// <summary>
		/// Returns an empty list on success; ecrGeneree is set on every path, including failure, so
		/// callers can read the codes assigned before an error.
		/// </summary>
		public List<ErreurEcriture> GenererEcriture(BRIDATOEntiteEcriture entiteEcriture, out Ecriture ecrGeneree)
		{
			Ecriture ecriture = new Ecriture(entiteEcriture);
			// Currency fallback chain: the entity's own currency, else the dossier's DOS_MON_EX0,
			// else "E".
			if (ecriture.ECR_MON.IsNullOrEmpty())
			{
				ecriture.ECR_MON = GetDossier().DOS_MON_EX0;
				if (string.IsNullOrEmpty(ecriture.ECR_MON))
				{
					ecriture.ECR_MON = "E";
				}
			}

			// Pivot amounts are computed before any insert because periodic charge amounts and the
			// balance update read LE_CRE_PIV and LE_DEB_PIV.
			ecriture = GenererMontantPivot(ecriture);
			List<ErreurEcriture> lErreurs = new List<ErreurEcriture>();

			// Distinct account codes drive the analytic lookup, the revision cleanup and the later
			// balance update.
			var codesComptes = ecriture.lignesEcriture.Select(x => x.CPT_CODE).Distinct().ToList();

			try
			{
				var comptesAnalytiques = new Dictionary<string, List<LigneRepartition>>();

				// Prepares a default split for each account allowed by type and flagged CPT_ANA
				// "O": the lines of its automatic analytic base, or a single line with LR_N1
				// "#ANA#" when no base is set. It is used only for lines that carry no analytic
				// rows of their own.
				if (AnalytiqueActive())
				{
					foreach (var code in codesComptes)
					{
						if (ActiverAnalytiqueParTypeDeCompte(code) && this.GetCompte(code).CPT_ANA == "O")
						{
							string ntAnalytiqueBase = RepartitionAnaAuto(code);
							if (!string.IsNullOrEmpty(ntAnalytiqueBase))
							{
								comptesAnalytiques.Add(code, GetLignesRepartitions(ntAnalytiqueBase));
							}
							else
							{
								comptesAnalytiques.Add(code, new List<LigneRepartition>()
								{ new LigneRepartition { LR_N1 = "#ANA#" } });
							}
						}
					}
				}

				foreach (var codePlan in codesComptes)
				{
					// Clears revision supervision for each touched account from the entry date to
					// DOS_FIN_EX0, the end of the current exercise.
					this.SupprimerRevisionSupervision(codePlan, this.DateEcriture(entiteEcriture), GetDossier().DOS_FIN_EX0);
				}

				string codeRegulation;
				// A regulation account is fetched only when some line on an account starting with
				// 6 or 7 carries a periode; otherwise periodic charges get an empty
				// CPER_CPT_REGUL.
				Boolean CompteTiers = ecriture.lignesEcriture.Any(x => (x.CPT_CODE[0] == '6' || x.CPT_CODE[0] == '7') && x.periode != null);
				if (!CompteTiers)
				{
					codeRegulation = string.Empty;
				}
				else
					codeRegulation = ObtenirCompteRegulation();

				ecriture.ECR_STATUT = 10;

				string auteur = RecupererAuteurEcritureApi();
				ecriture.ECR_COL_ORG  = auteur;
				ecriture.ECR_COL_SAI  = auteur;
				ecriture.ECR_DATE_SAI = DateTime.Now;
				ecriture.ECR_DATE_ORG = ecriture.ECR_DATE_SAI;

				// Insert returns the generated ECR_CODE. A value of -1 is treated as failure: it
				// adds the GenerationEcriture error and no lines are inserted.
				ecriture.setECR_CODE(_wscompta.Insert(_wscompta.NomBaseCompta(), "ECRITURE", ecriture, "ECR_CODE"));

				if (ecriture.ECR_CODE != -1)
				{
					// Holds the ICompte sync id, later passed to each line's sync; it is null when
					// _icompte is absent.
					int? SyncICompte = _icompte?.synchronisationEcritureICompte(ecriture);

					// Adds a STATUT_PA row with status 200 that links the PIC document to this
					// entry, but only if that document id is not already stored. A reference such
					// as "GED;123" stores 123 as SP_DAA_ID.
					if (!string.IsNullOrEmpty(entiteEcriture.IdDocumentPIC))
					{
						if (string.IsNullOrEmpty(
							    _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "STATUT_PA", "SELECT SP_DOC_PIC FROM STATUT_PA WHERE SP_DOC_PIC = '" + entiteEcriture.IdDocumentPIC.Replace("'", "''") + "'")))
						{
							StatutPA statutPA = new StatutPA
							{
								SP_DOC_PIC = entiteEcriture.IdDocumentPIC,
								ECR_CODE   = ecriture.ECR_CODE,
								SP_STATUT  = 200
							};
							if (!string.IsNullOrEmpty(entiteEcriture.ReferenceGed) && entiteEcriture.ReferenceGed.StartsWith("GED;"))
							{
								// Reference GED
								statutPA.SP_DAA_ID = int.Parse(entiteEcriture.ReferenceGed.Substring(4));
							}

							statutPA.SP_DATE = ecriture.ECR_DATE_SAI;

							_wscompta.Insert(_wscompta.NomBaseCompta(), "STATUT_PA", statutPA);
						}
					}

					// LE_ORDRE follows list order from 0. Each line receives the header code
					// before its own insert, so its returned LE_CODE can key its echeances,
					// analytics and periodic charge.
					for (int i = 0; i < ecriture.lignesEcriture.Count(); i++)
					{
						ecriture.lignesEcriture[i].ECR_CODE = ecriture.getECR_CODE();
						ecriture.lignesEcriture[i].LE_ORDRE = i;
						// LE_DATE_REGL_EXTERNE is cleared when the base lacks the matching column.
						if (!ChampReglementBridgeExiste())
						{
							ecriture.lignesEcriture[i].LE_DATE_REGL_EXTERNE = null;
						}

						ecriture.lignesEcriture[i].setLE_CODE(_wscompta.Insert(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", ecriture.lignesEcriture[i], "LE_CODE"));

						if (ecriture.lignesEcriture[i].echeances != null)
						{
							foreach (var echeance in ecriture.lignesEcriture[i].echeances)
							{
								echeance.LE_CODE = ecriture.lignesEcriture[i].getLE_CODE();
								echeance.ECH_CODE = _wscompta.Insert(_wscompta.NomBaseCompta(), "ECHEANCE", echeance, "ECH_CODE");
							}
						}

						if (ecriture.lignesEcriture[i].analytiques != null)
						{
							foreach (var ligneAnalytique in ecriture.lignesEcriture[i].analytiques)
							{
								ligneAnalytique.LE_CODE     = ecriture.lignesEcriture[i].getLE_CODE();
								// The origin analytic amounts are copied from the pivot amounts
								// before the insert.
								ligneAnalytique.ANA_CRE_ORG = ligneAnalytique.ANA_CRE_PIV;
								ligneAnalytique.ANA_DEB_ORG = ligneAnalytique.ANA_DEB_PIV;
								_wscompta.Insert(_wscompta.NomBaseCompta(), "ANALYTIQUE", ligneAnalytique);
							}
						}
						else
						{
							if (comptesAnalytiques.TryGetValue(ecriture.lignesEcriture[i].CPT_CODE, out var lignesRepartition))
							{
								foreach (var repart in lignesRepartition)
								{
									// The default split applies the percentage to the origin
									// amounts; for example, a debit of 200 with LR_REPARTITION 25
									// gives an analytic debit of 50.
									decimal repDeb = ecriture.lignesEcriture[i].LE_DEB_ORG * repart.LR_REPARTITION / 100;
									decimal repCre = ecriture.lignesEcriture[i].LE_CRE_ORG * repart.LR_REPARTITION / 100;
									AjouterAna(repDeb, repCre, repart.LR_N1, repart.LR_N2, repart.LR_N3, ecriture.lignesEcriture[i].getLE_CODE());
								}
							}
						}

						// For accounts starting with 6 or 7 that carry a periode, this ensures the
						// account is listed in CHARGE_LISTE of the revision base, then inserts a
						// CHARGE_PERIODIQUE row tied to the line.
						if (ecriture.lignesEcriture[i].CPT_CODE[0] == '6' || ecriture.lignesEcriture[i].CPT_CODE[0] == '7')
						{
							if (ecriture.lignesEcriture[i].periode != null)
							{
								if (!CompteChargeListeExiste(ecriture.lignesEcriture[i].CPT_CODE))
								{
									_wscompta.Insert(_wscompta.NomBaseRevision(), "CHARGE_LISTE",
										"INSERT INTO CHARGE_LISTE (CPT_CODE) VALUES ('" + ecriture.lignesEcriture[i].CPT_CODE.Replace("'", "''") + "')", "");
								}

								ecriture.lignesEcriture[i].periode.CPT_CODE = ecriture.lignesEcriture[i].CPT_CODE;
								ecriture.lignesEcriture[i].periode.LE_CODE  = ecriture.lignesEcriture[i].getLE_CODE();
								// The label is prefixed with "CCA - " and cut to 50 characters.
								ecriture.lignesEcriture[i].periode.CPER_LIB = "CCA - " + ecriture.lignesEcriture[i].LE_LIB;
								if (ecriture.lignesEcriture[i].periode.CPER_LIB.Length > 50)
								{
									ecriture.lignesEcriture[i].periode.CPER_LIB = ecriture.lignesEcriture[i].periode.CPER_LIB.Substring(0, 50);
								}

								// CPER_TYPE_CHARGE is 0 when ChercheTypePeriodique returns 0; any
								// other result maps to 3.
								if (ChercheTypePeriodique(ecriture.lignesEcriture[i].CPT_CODE) == 0)
								{
									ecriture.lignesEcriture[i].periode.CPER_TYPE_CHARGE = 0;
								}
								else
								{
									ecriture.lignesEcriture[i].periode.CPER_TYPE_CHARGE = 3;
								}

								// Signed amount: a credit of 120 is stored as -120; otherwise the
								// debit is stored as is.
								ecriture.lignesEcriture[i].periode.CPER_MT_SAISIE = ecriture.lignesEcriture[i].LE_CRE_PIV > 0 ? ecriture.lignesEcriture[i].LE_CRE_PIV * -1 : ecriture.lignesEcriture[i].LE_DEB_PIV;
								ecriture.lignesEcriture[i].periode.CPER_CPT_REGUL = codeRegulation;

								_wscompta.Insert(_wscompta.NomBaseRevision(), "CHARGE_PERIODIQUE", ecriture.lignesEcriture[i].periode);
							}
						}

						// A line insert that returns -1 records GenerationLigneEcriture and stops
						// the loop; the non-empty error list then also prevents the balance
						// update.
						if (ecriture.lignesEcriture[i].getLE_CODE() != -1)
						{
							_icompte?.synchronisationLigneEcritureICompte((int)SyncICompte, ecriture.lignesEcriture[i]);
						}
						else
						{
							lErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.GenerationLigneEcriture));
							break;
						}
					}
				}
				else
				{
					lErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.GenerationEcriture));
				}
			}
			catch (Exception e)
			{
				// Cleanup deletes the header whenever a code was assigned. Lines, echeances,
				// analytics and periodic charges are deleted by LE_CODE only when Migre, and then
				// the ICompte copy is removed.
				lErreurs.Add(ErreurEcriture.Construire(BRIDATOEnumErreursEcriture.GenerationEcriture, e.Message));
				if (ecriture.getECR_CODE() != -1)
				{
					_wscompta.Delete(_wscompta.NomBaseCompta(), "ECRITURE", $"DELETE FROM ECRITURE WHERE ECR_CODE = {ecriture.getECR_CODE()}");
					if (_wscompta.Migre)
					{
						_wscompta.Delete(_wscompta.NomBaseCompta(), "LIGNE_ECRITURE", $"DELETE FROM LIGNE_ECRITURE WHERE LE_CODE IN ({string.Join(",", ecriture.lignesEcriture.Select(le => le.getLE_CODE()))})");

						if (ecriture.lignesEcriture.Any(T => T.echeances != null))
						{
							_wscompta.Delete(_wscompta.NomBaseCompta(), "ECHEANCE", $"DELETE FROM ECHEANCE WHERE LE_CODE IN ({string.Join(",", ecriture.lignesEcriture.Select(le => le.getLE_CODE()))})");
						}

						if (ecriture.lignesEcriture.Any(T => T.analytiques != null))
						{
							_wscompta.Delete(_wscompta.NomBaseCompta(), "ANALYTIQUE", $"DELETE FROM ANALYTIQUE WHERE LE_CODE IN ({string.Join(",", ecriture.lignesEcriture.Select(le => le.getLE_CODE()))})");
						}

						if (ecriture.lignesEcriture.Any(T => T.periode != null))
						{
							_wscompta.Delete(_wscompta.NomBaseRevision(), "CHARGE_PERIODIQUE", $"DELETE FROM CHARGE_PERIODIQUE WHERE LE_CODE IN ({string.Join(",", ecriture.lignesEcriture.Select(le => le.getLE_CODE()))})");
						}
					}

					_icompte?.SuppressionEcriture(ecriture);
				}
			}

			// The balance update is started on a thread-pool task and not awaited, so the method
			// returns before balances change.
			if (lErreurs.Count == 0)
			{
				Task.Run(async () =>
				{
					await MajBalanceAsync(ecriture, entiteEcriture, codesComptes, _cnxDia.adresseEnCours.idId, _codeDossier);
				});
			}

			ecrGeneree = ecriture;
			return lErreurs;
		}

		/// <summary>
		/// Builds its own system connection on the same server and base, switched to the dossier
		/// adrid, plus a new auth token. It also creates a separate web service copying Url, Migre
		/// and CodeCabinet, so nothing depends on the caller's connection objects.
		/// </summary>
		private async Task MajBalanceAsync(Ecriture ecriture, BRIDATOEntiteEcriture entiteEcriture, List<string> codesComptes, long adrid, string codeDossier)
		{
			var serveur      = _cnxDia.Serveur;
			var baseDia      = _cnxDia.Base;
			var userSystem   = _cnxDia.UserSystem;
			var passwordSysm = _cnxDia.PassSystem;

			BRIDATOBddDiaClientCnx cnxDiaClient = new BRIDATOBddDiaClientCnx(serveur, baseDia, userSystem, passwordSysm);
			cnxDiaClient.ConnectSystem();
			cnxDiaClient.changeDossierCourant(adrid);

			var sessionWeb = new BRIDATOMetierSessionWeb(cnxDiaClient);
			var uuidAuth   = sessionWeb.GenererJetonIdentification(cnxDiaClient.collabEnCours, null);

			BRIDATOWebServiceCompta wscomptaAsync = new BRIDATOWebServiceCompta(_wscompta.Url, _cnxDia.CNX, codeDossier, uuidAuth)
			{
				Migre       = _wscompta.Migre,
				CodeCabinet = _wscompta.CodeCabinet
			};
			try
			{
				wscomptaAsync.OuvrirConnexion("C_COMMUN");
			}
			catch (Exception ex)
			{
				// Any failure opening C_COMMUN is rethrown with a generic message.
				throw new Exception("Echec ouverture des communs");
			}

			BRIDATOSynchronisationICompte icompteAsync = null;
			if (_icompte != null)
			{
				icompteAsync = new BRIDATOSynchronisationICompte(_cnxDia);
			}

			// The semaphore owner value is the collaborator code or "CLIENT_FINAL", with quotes
			// doubled for SQL.
			var collabEncours = (_cnxDia.collabEnCours?.sCode ?? "CLIENT_FINAL").Replace("'", "''");
			try
			{
				// The journal piece, taken from the first line, and the last-entry date are
				// updated before waiting on the semaphore.
				MajPieceJournal(ecriture.JNL_CODE, ecriture.lignesEcriture[0].LE_PIECE, wscomptaAsync);
				MajDateDerniereSaisieJournal(ecriture.JNL_CODE, ecriture.ECR_MOIS, ecriture.ECR_ANNEE, wscomptaAsync);
				var compteTiersEcriture = (string)null;
				int i = 0;
				int maxIterations = 300;

				// Waits up to 300 tries of 100 ms, about 30 seconds, for the MAJBALANCE row to
				// disappear; if it is still held, the loop ends without updating balances.
				while (i < maxIterations)
				{
					if (wscomptaAsync.ElementExiste(wscomptaAsync.NomBaseCompta(), "SEMAPHORE", "SE_CODE", "MAJBALANCE"))
					{
						i++;
						// attendre avant reessayer
						await Task.Delay(100);
					}
					else
					{
						// Takes the lock by inserting the row with this owner. The finally deletes
						// only a row with the same owner value and ignores errors from that
						// delete.
						wscomptaAsync.Insert(wscomptaAsync.NomBaseCompta(), "SEMAPHORE",
							$"INSERT INTO SEMAPHORE (SE_CODE, SE_VAL, SE_DATE) " +
							$"VALUES ('MAJBALANCE', '{collabEncours}', '{DateTime.Now:yyyy-MM-dd HH:mm:ss}')", "");
						try
						{
							// Walking the codes in first-appearance order, a tiers account becomes
							// the current one. Each later HT account that follows a tiers with
							// CPT_HT_AUTO yields a pairing, so an HT account seen before any tiers
							// is skipped.
							if (GetParametreCompta(wscomptaAsync).PAR_GESTION_MULTI_HT)
							{
								var lstAutreCompteHT = new List<Tuple<AutreCompteHT, bool>>();
								foreach (var code in codesComptes)
								{
									ActiverCompte(code, wscomptaAsync);
									if (CompteTiers(code))
									{
										compteTiersEcriture = code;
									}
									else if (CompteHorsTaxe(code) && !string.IsNullOrEmpty(compteTiersEcriture) && GetCompte(compteTiersEcriture, wscomptaAsync).CPT_HT_AUTO)
									{
										var autreCompteHT = RecupererAutreCompteHT(compteTiersEcriture, code, wscomptaAsync);
										lstAutreCompteHT.Add(autreCompteHT);
									}
								}

								var requetesAutresCompteHT = new StringBuilder();
								foreach (var autreCompteHT in lstAutreCompteHT)
								{
									// Frequency grows by the number of lines using the HT account:
									// an existing 4 with 2 lines becomes 6. New pairs start at
									// that count with ACH_ORDRE 999999.
									var nbOccurences = ecriture.lignesEcriture.Where(x => x.CPT_CODE == autreCompteHT.Item1.ACH_CPT_CODE).Count();
									if (autreCompteHT.Item2)
									{
										requetesAutresCompteHT.Append("INSERT INTO AUTRE_COMPTE_HT")
											.Append(" (CPT_CODE, ACH_CPT_CODE, ACH_FREQUENCE, ACH_ORDRE)")
											.Append(" VALUES ('").Append(autreCompteHT.Item1.CPT_CODE?.Replace("'", "''")).Append("', '").Append(autreCompteHT.Item1.ACH_CPT_CODE?.Replace("'", "''"))
											.Append("', ").Append(nbOccurences).AppendLine(", 999999);");
									}
									else
									{
										requetesAutresCompteHT.Append("UPDATE AUTRE_COMPTE_HT SET ACH_FREQUENCE = ").Append(autreCompteHT.Item1.ACH_FREQUENCE + nbOccurences)
											.Append(" WHERE CPT_CODE = '").Append(autreCompteHT.Item1.CPT_CODE?.Replace("'", "''")).Append("' AND ACH_CPT_CODE = '").Append(autreCompteHT.Item1.ACH_CPT_CODE?.Replace("'", "''")).AppendLine("';");
									}
								}

								if (requetesAutresCompteHT.Length > 0)
								{
									wscomptaAsync.Insert(wscomptaAsync.NomBaseCompta(), "AUTRE_COMPTE_HT", requetesAutresCompteHT.ToString(), "");
								}
							}
							foreach (var ligneEcriture in ecriture.lignesEcriture)
							{
								// Each line updates its account balance with pivot amounts; the
								// last flag is true when the entry date falls after DOS_FIN_EX0.
								MajBalance(ligneEcriture.CPT_CODE, ligneEcriture.LE_CRE_PIV, ligneEcriture.LE_DEB_PIV, wscomptaAsync, icompteAsync, this.DateEcriture(entiteEcriture) > GetDossier(wscomptaAsync).DOS_FIN_EX0);
							}
							// Returning here leaves the retry loop; the finally still releases the
							// semaphore.
							return;
						}
						finally
						{
							try
							{
								wscomptaAsync.Delete(wscomptaAsync.NomBaseCompta(), "SEMAPHORE", $"DELETE FROM SEMAPHORE WHERE SE_CODE = 'MAJBALANCE' AND SE_VAL = '{collabEncours}'");
							}
							catch
							{
							}
						}
					}
				}
			}
			catch
			{
				// Any failure in the update ends the task without a result; the auth token is
				// still removed in the outer finally.
				return;
			}
			finally
			{
				sessionWeb.SupprimerJetonsIdentification(uuidAuth);
			}
		}

		/// <summary>
		/// Reads the pairing between a tiers account and an HT account. When no row is found (empty
		/// CPT_CODE), it returns a new pairing with frequency 1, order 999999 and the flag true,
		/// which the caller turns into an INSERT; otherwise the flag is false and the caller
		/// updates the stored frequency.
		/// </summary>
		private Tuple<AutreCompteHT, bool> RecupererAutreCompteHT(string nomCompteTiers, string nomCompteHT, BRIDATOWebServiceCompta webService = null)
		{
			var autreCompteHT = new AutreCompteHT();
			var existe        = false;
			var requete       = new StringBuilder().Append("SELECT * FROM AUTRE_COMPTE_HT WHERE CPT_CODE = '").Append(nomCompteTiers?.Replace("'", "''")).Append("' AND ACH_CPT_CODE = '").Append(nomCompteHT?.Replace("'", "''")).Append('\'');
			if (webService == null)
			{
				_wscompta.Select(_wscompta.NomBaseCompta(), "AUTRE_COMPTE_HT", requete.ToString(), autreCompteHT);
			}
			else
			{
				// The base name comes from _wscompta even when another service is passed.
				webService.Select(_wscompta.NomBaseCompta(), "AUTRE_COMPTE_HT", requete.ToString(), autreCompteHT);
			}

			if (string.IsNullOrEmpty(autreCompteHT.CPT_CODE))
			{
				autreCompteHT.CPT_CODE     = nomCompteTiers;
				autreCompteHT.ACH_CPT_CODE = nomCompteHT;
				autreCompteHT.ACH_FREQUENCE = 1;
				autreCompteHT.ACH_ORDRE     = 999999;
				existe                     = true;
			}

			return new Tuple<AutreCompteHT, bool>(autreCompteHT, existe);
		}
	}
}
