/*
 * Turns an invoice read by the TALRAVEX reader or by Factur-X XML analysis into an EcrFacture
 * entry. Both public entry points feed ChargerInfoFactureTalravex, which sets the journal, date,
 * third-party account, reference and amounts, and builds the HT/VAT lines. ChercherCompteHt picks
 * the HT account and VAT rate for those lines in up to three fallback stages. For TALRAVEX
 * sources, the reader object that produced the invoice is kept through the whole call, so the
 * HT/VAT amounts it receives can be read back as recognition hints and stored for the third party.
 * Two helpers at the end read the saved import parameters.
 */
using System;
using System.Linq;
using BRIDATO.ICompte.Gestion.Entites.Dossier;
using BRIDATO.DiaClient.Metier.iCompte;
using BRIDATO.Log;
using System.Collections.Generic;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using static TALRAVEX.BRIDATOTalravex;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using static BRIDATO.ICompte.Gestion.Entites.Enums.Facture;
using Bridato.UtilsDivers;
using System.Net.Http;
using System.Net.Http.Json;
using BRIDATO.ICompte.Gestion.Entites.IDepot;
using Type = BRIDATO.ICompte.Gestion.Entites.Enums.Facture.Type;
using RecoTiers = BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.RecoTiers;
namespace BRIDATO.DiaClient.Metier.iCompte
{
	public partial class ACDiCompteMetier : IACDiCompteMetier
	{

		#region API

		/// <summary>
		/// Récupère toutes les informations d'une facture talravex
		/// </summary>
		/// <param name="cheminTalravex"></param>
		/// <param name="typeFacture"></param>
		/// <returns></returns>
		public EcrFacture RecupInfoFactureTalravex(string cheminTalravex, Type typeFacture)
		{
			BRIDATO.Log.BRIDATOLog.Log(BRIDATOEnumLogMetier.API, "RecupInfoFactureTalravex");

			// The same metier instance is handed on, so ChargerInfoFactureTalravex can push the
			// computed amounts into it and read its learned third-party data afterwards.
			MetierTalravex metier = new MetierTalravex(this, typeFacture);
			TALRAVEX.BRIDATOTalravex.Facture factureTalravex = metier.RecupInfoFactureTalravex(cheminTalravex);
			return ChargerInfoFactureTalravex(metier, factureTalravex, typeFacture);
		}


		/// <summary>
		/// Récupère toutes les informations d'une facture xml
		/// </summary>
		/// <param name="cheminXml"></param>
		/// <param name="typeFacture"></param>
		/// <returns></returns>
		public EcrFacture RecupInfoXmlFacturX(string cheminXml, Type typeFacture)
		{
			BRIDATO.Log.BRIDATOLog.Log(BRIDATOEnumLogMetier.API, "RecupInfoFactureXTalravex");
			BRIDATO.FacturX.BRIDATOFacturX facturx = new BRIDATO.FacturX.BRIDATOFacturX();
			// The cast keeps the enum's underlying number, so Type and BRIDATONatureFacturX must
			// line up value for value.
			if (facturx.AnalyseFacturX(cheminXml, (BRIDATO.FacturX.BRIDATONatureFacturX)typeFacture))
			{
				// A null metier tells ChargerInfoFactureTalravex to skip updating and saving
				// recognition data.
				return ChargerInfoFactureTalravex(null, facturx.getInfosFacturX(), typeFacture);
			}
			else
			{
				return null;
			}

		}


		/// <summary>
		/// Returns null when infoFact is null. Otherwise returns an entry whose fields stay at
		/// their defaults wherever the matching part of the invoice is missing.
		/// </summary>
		private EcrFacture ChargerInfoFactureTalravex(MetierTalravex metier, TALRAVEX.BRIDATOTalravex.Facture infoFact, Type typeFacture)
		{
			if (infoFact != null)
			{
				EcrFacture ecrFacture = new EcrFacture();

				//filtrer le journal si possible
				string journal = string.Empty;
				Journal[] journaux = RecupJournals();
				// Purchases take the first journal of nature AC, and every other type takes the
				// first of nature VE. The journal stays empty when none exists.
				if (typeFacture == Type.Achat)
				{
					JsonJournal boJachat = ChercherJournauxParNature(journaux, Journal.JnlNature.AC).FirstOrDefault();
					if (boJachat != null)
					{
						journal = boJachat.Id;
					}
				}
				else
				{
					JsonJournal boJvente = ChercherJournauxParNature(journaux, Journal.JnlNature.VE).FirstOrDefault();
					if (boJvente != null)
					{
						journal = boJvente.Id;
					}
				}
				ecrFacture.journal = journal;
				ecrFacture.dateFacture = DateTime.Today;

				//Note date
				if (infoFact.date != null)
				{
					// An invoice date is kept only if it falls between the start of the exercise
					// and one year after its end. Any other date leaves today's date in place.
					DateTime deb = EnregDossier.DebEx0;
					DateTime fin = EnregDossier.FinEx0.AddYears(1);
					if (infoFact.date.value >= deb && infoFact.date.value <= fin)
					{
						ecrFacture.dateFacture = infoFact.date.value;
					}
				}

				//note compte ttc
				if (infoFact.tiers != null)
				{
					ecrFacture.cptTTC = infoFact.tiers.compte;
					ecrFacture.libEcr = infoFact.tiers.libelle;
					// The payment mode is looked up from the third-party account as soon as that
					// account is known.
					ecrFacture.modeReglement = ChercherModeReglementTiers(ecrFacture.cptTTC);
				}

				//Numref pièce
				if (infoFact.Piece != null)
				{
					ecrFacture.numRef = infoFact.Piece.text;
				}


				//avoir
				ecrFacture.avoir = infoFact.bavoir;

				// Calculer les montants
				if (infoFact.Montant != null)
				{
					if (infoFact.Montant.TTC != null)
					{
						// Source amounts are in hundredths: a TTC value of 12000 gives 120.00.
						// Math.Abs stores credit notes as positive amounts, with the avoir flag
						// carrying the sign.
						ecrFacture.mtTTC = (Math.Abs(DoubleExtension.ArrondiMonnetaire(infoFact.Montant.TTC.value / 100d)));
					}

					//Charger les données principales
					var tbCompte = RecupComptes();
					var tbTva = RecupTvas();
					var tbCateg = RecupCategories();
					var tbAutreCptHt = RecupAutreCompteHts();


					// Boucler sur les taxes
					var ecrHtTvas = new List<EcrHtTva>();

					// With bdiagnostic, one line is built per detected tax. Otherwise a single
					// line is derived from the TTC total and the VAT rate of the chosen account.
					if (infoFact.Montant.bdiagnostic)
					{
						if (infoFact.Montant.HT != null)
						{
							foreach (var taxes in infoFact.Montant.HT)
							{
								// Tax entries with no HT, no VAT or a zero rate are skipped. A
								// rate of 2000 becomes 20.00 below, and that value is matched
								// exactly against Tva.Taux.
								if (taxes.HT != null && taxes.TVA != null && taxes.taux != 0)
								{
									// If the TTC account is unknown in the chart, no line is
									// produced for any tax.
									var CompteTTC = tbCompte.FirstOrDefault(c => c.Id == ecrFacture.cptTTC);

									if (CompteTTC != null)
									{
										Tva tvaSelect;
										double taux = DoubleExtension.ArrondiMonnetaire(taxes.taux / 100d);
										Compte CpteHt = ChercherCompteHt(typeFacture, tbCompte, tbAutreCptHt, tbTva, CompteTTC, ecrFacture.dateFacture.Value, taux, infoFact.Montant.bdiagnostic, out tvaSelect);

										if (CpteHt != null && tvaSelect != null)
										{
											Categorie categ = ChercherCategParCompte(tbCateg, CpteHt.Id);

											ecrHtTvas.Add(new EcrHtTva
											{
												categorie = categ == null ? null : categ.ToJsonCategorie(),
												poste = CpteHt.ToPoste(),
												tva = tvaSelect.ToJsonTva(),
												montantHt = Math.Abs(DoubleExtension.ArrondiMonnetaire(taxes.HT.value / 100d)),
												montantTva = Math.Abs(DoubleExtension.ArrondiMonnetaire(taxes.TVA.value / 100d))
											});
										}
									}
								}
							}
						}
					}
					else
					{
						if (!string.IsNullOrEmpty(ecrFacture.cptTTC))
						{
							var CompteTTC = tbCompte.FirstOrDefault(c => c.Id == ecrFacture.cptTTC);

							if (CompteTTC != null)
							{
								Tva tvaSelect;

								// The rate argument is 0 here because, with bdiagnostic false,
								// ChercherCompteHt never reads it and looks up VAT by code and
								// date instead.
								Compte CpteHt = ChercherCompteHt(typeFacture, tbCompte, tbAutreCptHt, tbTva, CompteTTC, ecrFacture.dateFacture.Value, 0d, infoFact.Montant.bdiagnostic, out tvaSelect);

								if (CpteHt != null && tvaSelect != null)
								{
									if (tvaSelect.Taux.HasValue)
									{
										double montantHt = 0;
										double montantTVA = 0;

										CalculMtHtTva(ecrFacture.mtTTC, tvaSelect.Taux.Value, out montantHt, out montantTVA);

										// The line is added only when both derived amounts are
										// non-zero.
										if (montantHt != 0 && montantTVA != 0)
										{
											Categorie categ = ChercherCategParCompte(tbCateg, CpteHt.Id);

											ecrHtTvas.Add(new EcrHtTva
											{
												montantHt = montantHt,
												montantTva = montantTVA,
												poste = CpteHt.ToPoste(),
												tva = tvaSelect.ToJsonTva(),
												categorie = categ == null ? null : categ.ToJsonCategorie()
											});

											// The method is null when the invoice comes from
											// Factur-X, so only TALRAVEX sources feed the recognition
											// data.
											if (metier != null)
											{
												metier.MajDonneesHt(tvaSelect.Taux.Value, montantHt);
												metier.MajDonneesTva(tvaSelect.Taux.Value, montantTVA);
											}
										}
									}
								}
							}
						}
					}

					// tabEcrHtTva is set only when Montant exists. It can still end up as an empty
					// array when no account or VAT was matched.
					ecrFacture.tabEcrHtTva = ecrHtTvas.ToArray();
				}

				// Sauvegarder les montants pour le Reco Diag
				if (metier != null)
				{
					// This runs even when no amounts were found, so recognition hints are saved
					// for every TALRAVEX invoice.
					SauvegarderInfoRecoTiers(metier.RecupApprentissageTiers());
				}

				return ecrFacture;
			}

			return null;
		}

		/// <summary>
		/// Replaces the stored recognition hints of the first third party whose account code
		/// matches. Returns true only when new hints were written.
		/// </summary>
		private bool SauvegarderInfoRecoTiers(TALRAVEX.BRIDATOTalravex.Tiers infoTiers)
		{
			if (infoTiers != null && !string.IsNullOrEmpty(infoTiers.compte))
			{
				var tiers = RecupTierssParCptCode(infoTiers.compte).FirstOrDefault();

				if (tiers != null)
				{
					// Old hints are deleted before anything new is known to exist. If the learned
					// data has no date, piece, TTC or rated HT/VAT parts, the third party is left
					// with no hints, and the method returns false.
					SupprimerRecoTierssParTierCode(tiers.Id);

					var reco = new List<RecoTiers>();

					if (infoTiers.Date != null)
					{
						reco.Add(infoTiers.Date.ToRecoTiers(tiers.Id, "DATE"));
					}

					if (infoTiers.Piece != null)
					{
						reco.Add(infoTiers.Piece.ToRecoTiers(tiers.Id, "PIECE"));
					}

					if (infoTiers.TTC != null)
					{
						reco.Add(infoTiers.TTC.ToRecoTiers(tiers.Id, "TTC"));
					}

					if (infoTiers.HT != null)
					{
						foreach (var HT in infoTiers.HT)
						{
							// Zero-rate HT and VAT entries are not stored as hints.
							if(HT.taux != 0)
							{
								reco.Add(HT.ToRecoTiers(tiers.Id, "HT"));
							}
						}
					}

					if (infoTiers.TVA != null)
					{
						foreach (var TVA in infoTiers.TVA)
						{
							if (TVA.taux != 0)
							{
								reco.Add(TVA.ToRecoTiers(tiers.Id, "TVA"));
							}
						}
					}

					if (reco.Count > 0)
					{
						ContexteD_Compta.TableRecoTiers.SauvegardeEnregistrements(reco);
						return true;
					}
				}
			}

			return false;
		}

		//retournerle compte ht pour une facture
		private Compte ChercherCompteHt(Type typeFacture, Compte[] tableCompte, AutreCompteHt[] tableAutreCompteHT, Tva[] tableTva, Compte compteTTC, DateTime dateEcr, double tauxTva, bool ecrEquilibre, out Tva tva)
		{
			// tva is reset first, so it is null on every path that returns no account.
			tva = null;
			if (compteTTC == null)
			{
				return null;
			}

			Compte compteHT = null;

			List<Tva> listTvas = new List<Tva>();

			// Candidate rates are gathered only for balanced invoices: those whose rate equals
			// tauxTva exactly and whose validity date is on or after the entry date, or no later
			// than the fixed cutoff in the code. IndexOf prevents duplicates.
			if (ecrEquilibre)
			{
				foreach (var Tva in tableTva)
				{
					if (Tva.Taux != null)
					{
						if (Tva.Taux.Value == tauxTva)
						{
							if (Tva.DateValidite >= dateEcr || Tva.DateValidite <= new DateTime(1899, 12, 31))
							{
								if (listTvas.IndexOf(Tva) == -1)
								{
									listTvas.Add(Tva);
								}
							}
						}
					}
				}
			}

			// 1 - Chercher le compte HT associé au compte
			if (!string.IsNullOrEmpty(compteTTC.CompteRef))
			{
				// Stage one uses the account referenced by the TTC account, unless entry is
				// forbidden on it. The account is dropped if no matching VAT is found.
				compteHT = tableCompte.FirstOrDefault(c => c.Id == compteTTC.CompteRef && !c.InterditSaisie);

				if (compteHT != null)
				{
					if (ecrEquilibre)
					{
						tva = listTvas.FirstOrDefault(t => t.Code == compteHT.TvaCode);
					}
					else
					{
						tva = ChercherTvaParCodeDate(tableTva, compteHT.TvaCode, dateEcr);
					}

					if (tva == null)
					{
						compteHT = null;
					}
				}
			}

			// 2 - Chercher les autres comptes HT 
			if (compteHT == null)
			{
				// Stage two keeps only the alternative HT accounts declared for this TTC account.
				tableAutreCompteHT = tableAutreCompteHT.Where(a => a.CptCode == compteTTC.Id).ToArray();

				if (compteTTC.HtAuto)
				{
					// The sort key is a concatenated string, so ordering is lexical. When the
					// prefixes match, a Frequence or Ordre of 10 sorts before 2.
					tableAutreCompteHT = tableAutreCompteHT.OrderBy(a => a.CptCode + a.Frequence + a.CptCodeHt).ToArray();
				}
				else
				{
					tableAutreCompteHT = tableAutreCompteHT.OrderBy(a => a.CptCode + a.Ordre + a.CptCodeHt).ToArray();
				}

				// The join keeps the sort order of tableAutreCompteHT, so the first
				// alternative in that order wins.
				compteHT = tableAutreCompteHT
						   .Join(tableCompte, ach => ach.CptCodeHt, cpt => cpt.Id, (ach, cpt) => new { cpt, ach })
						   .Where(a => !a.cpt.InterditSaisie)
						   .Select(a => a.cpt).FirstOrDefault();

				if (compteHT != null)
				{
					// Vérifier la Tva
					if (ecrEquilibre)
					{
						tva = listTvas.FirstOrDefault(t => t.Code == compteHT.TvaCode);
					}
					else
					{
						tva = ChercherTvaParCodeDate(tableTva, compteHT.TvaCode, dateEcr);
					}

					if (tva == null)
					{
						compteHT = null;
					}
				}
			}

			// 3 - Chercher le compte HT en local à la base de données
			if (ecrEquilibre)
			{

				// Stage three runs only for balanced invoices. It looks for HT accounts whose code
				// starts with 6 for purchases or 7 for sales.
				int typeCpt = typeFacture == Type.Achat ? 6 : 7;

				if (compteHT == null)
				{
					// 1 - plus utilisé en base avec le bon tauxTVA
					string cndTvaIn = string.Empty;
					// Without candidate rates, no VAT filter is added to the query. Any account it
					// returns is then discarded, because its VAT cannot be found in the empty
					// list.
					if (listTvas.Count > 0)
					{
						string tvaCodes = string.Empty;
						foreach (Tva t in listTvas)
						{
							// Single quotes in VAT codes are doubled so each code stays one SQL
							// string literal.
							tvaCodes += string.Format("'{0}',", (t.Code ?? string.Empty).Replace("'", "''"));
						}
						cndTvaIn = string.Format("and (ligne_ecriture.tva_code in ({0}))", tvaCodes.Trim(','));
					}
					// The subquery ranks account codes of the right class by how often they appear
					// in existing entry lines. Combined with limit 1, this loads the single most
					// used one.
					string select = string.Format("select ligne_ecriture.cpt_code from ligne_ecriture left"
						+ " join compte as table_cpt on ligne_ecriture.cpt_code = table_cpt.cpt_code"
						+ " where (cpt_interdit_saisie = false) and (ligne_ecriture.cpt_code like '{0}%') {1}"
						+ " group by ligne_ecriture.cpt_code order by count(*) desc", typeCpt, cndTvaIn);
					string where = string.Format("cpt_code in ({0})", select);
					string order = "limit 1";
					ContexteD_Compta.TableCompte.SelectEnrsParCondition(where, "", order);
					// SelectEnrsParCondition fills TableCompte.Entites, and the first loaded
					// record is the result.
					compteHT = ContexteD_Compta.TableCompte.Entites.FirstOrDefault();
					if (compteHT != null)
					{
						tva = listTvas.FirstOrDefault(t => t.Code == compteHT.TvaCode);
						if (tva == null)
						{
							compteHT = null;
						}
					}
				}

				if (compteHT == null)
				{
					// 2 - compte de même type et avec le bon tauxTVA
					compteHT = tableCompte
						.Join(listTvas, cpt => cpt.TvaCode, t => t.Code, (cpt, t) => new { cpt, t })
						.Where(a => a.cpt.Id.StartsWith(typeCpt.ToString()) && !a.cpt.InterditSaisie)
						.Select(a => a.cpt).FirstOrDefault();

					if (compteHT != null)
					{
						tva = listTvas.FirstOrDefault(t => t.Code == compteHT.TvaCode);
						if (tva == null)
						{
							compteHT = null;
						}
					}
				}
			}

			return compteHT;
		}

		#endregion

		#region Import

		public ParamImport[] ChargerParamImport(int LimCodeIhm)
		{
			// Returns only the import parameters saved for the given LimCodeIhm, and an empty
			// array when none match.
			return RecupParamImports().Where(p => p.LimCodeIhm == LimCodeIhm).ToArray();
		}

		public int DernierImportUtilise()
		{
			// Returns the LimCodeIhm of the import with the latest DateImport. On ties the first
			// one listed wins, and with no saved imports the result is -1.
			var ParamImport = RecupParamImports();
			if (ParamImport.Length != 0)
			{
				var DateLaPlusGrande = ParamImport.Max(x => x.DateImport);

				var objetAvecDateLaPlusGrande = ParamImport.First(x => x.DateImport == DateLaPlusGrande);

				return objetAvecDateLaPlusGrande.LimCodeIhm;
			}

			return -1;
		}

		#endregion

	}
}
