/*
 * Records the lifecycle status of a PIC invoice in the accounting STATUT_PA table and in the
 * production PANIERE_PDP rows, and matches paid amounts to unpaid due lines. A webhook call enters
 * through TraiterStatutCycleDeVieFacture, which validates the parameters and then writes either
 * the origin status or, for a non-Recevable status, the status fetched from the platform. Every
 * public status overload funnels into the private MiseAjourStatutFactureProd, which needs a
 * context built beforehand by the static RecupererContexteStatutFacturePic. On failure it stores a
 * buffer row before rethrowing. Column-existence checks on STATUT_PA are cached per instance in
 * the nullable flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
	public class BRIDATOMetierPicCompta : BRIDATOMetierComptabilite
	{
		private readonly BRIDATOBddDiaClientCnx _cnxDia;
		private readonly bool _https;
		/// <summary>
		/// Null means the column has not been probed yet. ChampStatutPaExiste sets each flag once
		/// and keeps it for the life of this instance.
		/// </summary>
		private bool? _champMotifRejetStatutPaExiste;
		private bool? _champCommentaireStatutPaExiste;

		/// <summary>
		/// The connection and https flag are kept so the class can build BRIDATOMetierFournisseur
		/// and BRIDATOMetierSuiviFactures with the same settings.
		/// </summary>
		public BRIDATOMetierPicCompta(BRIDATOBddDiaClientCnx cnxDia, bool https, int? port) : base(cnxDia, https, false, port)
		{
			_cnxDia = cnxDia;
			_https = https;
		}

		/// <summary>
		/// The checks run in order and throw before anything is written: status origin, lifecycle
		/// status, date, then the invoice object and its UUID.
		/// </summary>
		public async System.Threading.Tasks.Task TraiterStatutCycleDeVieFacture(Guid uuidFacturePic, Guid uuidCdvPic, ParametresStatutCycleDeVieFacture parametres, ContexteStatutFacturePic contexte)
		{
			if (parametres == null)
				throw new ArgumentNullException(nameof(parametres));

			if (!(parametres.TryGetStatutOrigin(out BRIDATOEnumStatutFacture statutOrigine)))
				throw new ArgumentException($"Le statutOrigin '{parametres.StatutOrigin}' n'est pas un cycle de vie facture valide.", nameof(parametres.StatutOrigin));
			if (!(parametres.TryGetStatutCycleDeVie(out BRIDATOEnumStatutCycleDeVie statutCycleVie)))
				throw new ArgumentException($"Le statut '{parametres.Statut}' n'est pas un statut de cycle de vie valide.", nameof(parametres.Statut));
			if (!(parametres.TryGetDate(out DateTime dateEvenement)))
				throw new ArgumentException($"La date '{parametres.Date}' n'est pas une date PIC valide.", nameof(parametres.Date));
			if (parametres.Facture == null)
				throw new ArgumentException("L'objet facture est obligatoire.", nameof(parametres.Facture));
			// An empty UUID in the body is accepted as unstated. Only a non-empty UUID that
			// differs from the URL one is refused.
			if (parametres.Facture.UuidFacture != Guid.Empty && parametres.Facture.UuidFacture != uuidFacturePic)
				throw new UnauthorizedAccessException("L'UUID facture du body ne correspond pas à l'UUID facture de l'URL.");

			// For Recevable, the origin status is written through the overload that leaves motif
			// columns untouched. Any other status takes its value from the platform and writes the
			// rejection code and label.
			if (statutCycleVie != BRIDATOEnumStatutCycleDeVie.Recevable)
			{
				BRIDATO.Log.BRIDATOLog.Log($"PIC - Acquittement CDV non recevable récupération du statut en cours coté PA | UUIDFacturePic={uuidFacturePic} | " +
								   $"UUIDCdvPic={uuidCdvPic} | StatutOrigin={(int)statutOrigine} | " +
								   $"StatutCDV={(int)statutCycleVie} | CodeMotifRejet={parametres.CodeMotifRejet} | " +
								   $"LibelleMotifRejet={parametres.LibelleMotifRejet}");
				///  Récupère la clé du client pour pouvoir réaliser la requête
				var metierFournisseur = new BRIDATOMetierFournisseur(_cnxDia);
				// If the client key cannot be resolved, the error is logged and the method returns
				// without writing and without throwing.
				if (!(metierFournisseur.RecupererCleClientPic(statutOrigine, out Guid uuidCompteEmetteur, out string erreurCleEmetteur)))
				{
					BRIDATO.Log.BRIDATOLog.Log(erreurCleEmetteur);
					return;
				}
				 
				var cycleDeVie = await metierFournisseur.RecupererCycleDeVieFacture(uuidFacturePic, uuidCompteEmetteur);
				BRIDATO.Log.BRIDATOLog.Log($"PIC - Enregistrement du statut actuel de la facture {cycleDeVie.CycleDeVie}");
				// This overload turns on motif writing, so an empty code or label sets
				// SP_MOTIF_REJET or SP_COMMENTAIRE to NULL when those columns exist.
				MiseAjourStatutFactureProd(
					uuidFacturePic,
					cycleDeVie.CycleDeVie,
					dateEvenement,
					parametres.CodeMotifRejet,
					parametres.LibelleMotifRejet,
					contexte);
				return;
			}

			MiseAjourStatutFactureProd(uuidFacturePic, statutOrigine, dateEvenement, contexte);
		}

		public void MiseAjourStatutFactureProd(Guid uuid, BRIDATOEnumStatutFacture statut, ContexteStatutFacturePic contexte)
		{
			// Stamps the status with the current local time.
			MiseAjourStatutFactureProd(uuid, statut, DateTime.Now, contexte);
		}

		public void MiseAjourStatutFactureProd(Guid uuid, BRIDATOEnumStatutFacture statut, DateTime dateStatut, ContexteStatutFacturePic contexte)
		{
			// Passing false leaves any existing motif and comment in STATUT_PA unchanged.
			MiseAjourStatutFactureProd(uuid, statut, dateStatut, null, null, false, contexte);
		}

		public void MiseAjourStatutFactureProd(Guid uuid, BRIDATOEnumStatutFacture statut, DateTime dateStatut, string codeMotif, string commentaire, ContexteStatutFacturePic contexte)
		{
			MiseAjourStatutFactureProd(uuid, statut, dateStatut, codeMotif, commentaire, true, contexte);
		}

		/// <summary>
		/// Assigns each paid amount to at most one unpaid due line with the same TTC amount,
		/// choosing the earliest due date first. Every failure is logged and skipped rather than
		/// thrown.
		/// </summary>
		public void IdentifierEtMettreAJourEcheancePaiement(Guid uuidFacturePic, DateTime dateReglement, List<double> montantsPayes, ContexteStatutFacturePic contexte)
		{
			if (montantsPayes == null || montantsPayes.Count == 0)
				return;

			var statutPa = new SuiviFactures.Modeles.StatutPA();
			_wscompta.Select(_wscompta.NomBaseCompta(), "STATUT_PA",
				$"SELECT SP_DOC_PIC, ECR_CODE FROM STATUT_PA WHERE SP_DOC_PIC = '{uuidFacturePic}'", statutPa);

			// When no STATUT_PA row matches, the model keeps an empty SP_DOC_PIC or a non-positive
			// ECR_CODE, and nothing can be matched.
			if (string.IsNullOrWhiteSpace(statutPa.SP_DOC_PIC) || statutPa.ECR_CODE <= 0)
			{
				BRIDATO.Log.BRIDATOLog.Log($"PIC - Rapprochement échéance/paiement ignoré : écriture introuvable pour UUIDFacturePic={uuidFacturePic}");
				return;
			}

			// The reference date is read from the invoice dDate in AAAAMMJJ form when the context
			// carries an invoice. Otherwise it falls back to now.
			DateTime dateReference = contexte?.Facture != null && !string.IsNullOrWhiteSpace(contexte.Facture.dDate)
				? BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(contexte.Facture.dDate, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ)
				: DateTime.Now;

			var suiviFactures = new SuiviFactures.BRIDATOMetierSuiviFactures(_cnxDia, _https);
			SuiviFactures.Modeles.Facture facture;
			
			try
			{
				facture = suiviFactures.RecupererFacture(statutPa.ECR_CODE, SuiviFactures.Enums.BRIDATOEnumSourceFacture.Comptabilite, dateReference);
			}
			catch (Exception ex)
			{
				BRIDATO.Log.BRIDATOLog.Log("PIC - Rapprochement échéance/paiement ignoré : erreur lors de la récupération des échéances pour " +
								   $"UUIDFacturePic={uuidFacturePic}, ECR_CODE={statutPa.ECR_CODE} : {ex.Message}");
				return;
			}

			// Only lines with no settlement date are candidates. A null invoice or a null list of
			// due lines gives an empty list.
			List<SuiviFactures.Modeles.FactureEcheance> echeancesPaiement = facture?.Echeances?
				.Where(e => !e.DateReglement.HasValue)
				.ToList() ?? new List<SuiviFactures.Modeles.FactureEcheance>();
			if (echeancesPaiement.Count == 0)
			{
				BRIDATO.Log.BRIDATOLog.Log($"PIC - Rapprochement échéance/paiement ignoré : aucune échéance non réglée pour UUIDFacturePic={uuidFacturePic}");
				return;
			}

			// Each line is keyed by CodeEcheance when that is positive and by CodeLigne otherwise.
			// The same key is used for filtering and for adding.
			var echeancesDejaAssociees = new HashSet<long>();

			foreach (double montantPaye in montantsPayes)
			{
				var echeance = echeancesPaiement
					.Where(e => !echeancesDejaAssociees.Contains(e.CodeEcheance > 0 ? e.CodeEcheance : e.CodeLigne))
					.Where(e => Math.Abs(e.MontantTTC - montantPaye) < 0.005)
					.OrderBy(e => e.DateEcheance)
					.FirstOrDefault();

				if (echeance == null)
				{
					BRIDATO.Log.BRIDATOLog.Log($"PIC - Aucune échéance non réglée ne correspond au montant {montantPaye:0.00} pour UUIDFacturePic={uuidFacturePic}");
					continue;
				}

				// A positive CodeEcheance updates the due record itself. Otherwise the accounting
				// line is updated.
				bool misAJour = echeance.CodeEcheance > 0
					? suiviFactures.MiseAjourValeurReglementEcheance((int)echeance.CodeEcheance, dateReglement)
					: suiviFactures.MiseAjourValeurReglementLigneEcriture((int)echeance.CodeLigne, dateReglement);

				// A failed line is not added to the set, so a later payment of the same amount can
				// try it again.
				if (!misAJour)
				{
					BRIDATO.Log.BRIDATOLog.Log("PIC - Échec de l'enregistrement de la date de règlement pour l'échéance " +
									   $"CodeEcheance={echeance.CodeEcheance}, CodeLigne={echeance.CodeLigne}, UUIDFacturePic={uuidFacturePic}");
					continue;
				}

				echeancesDejaAssociees.Add(echeance.CodeEcheance > 0 ? echeance.CodeEcheance : echeance.CodeLigne);
			}
		}

		/// <summary>
		/// Throws before any write when there is no context or AdrId is not positive. On any error
		/// during the write, it derives an error code, saves a PANIERE_PDP buffer row, then
		/// rethrows wrapped, so the caller always sees the failure.
		/// </summary>
		private void MiseAjourStatutFactureProd(Guid uuid, BRIDATOEnumStatutFacture statut, DateTime dateStatut, string codeMotif, string commentaire, bool mettreAJourMotif, ContexteStatutFacturePic contexte)
		{
			if (contexte == null || contexte.AdrId <= 0)
				throw new Exception($"Impossible de retrouver le dossier de production associé à la facture PIC {uuid}.");

			try
			{
				UpsertStatutFactureProd(uuid, statut, dateStatut, codeMotif, commentaire, mettreAJourMotif, contexte);

				// Only a context found through PANIERE_PDP has this row. Its PIC status code is
				// updated, and a non-zero BRIDATO error code leads to a call to
				// EnvoyerErreurBRIDATO with 0.
				if (contexte.PanierePdp != null)
				{
					var tableAdrPdp = new BRIDATOTablePaniere_pdp(_cnxDia);
					tableAdrPdp.UpdateEnregistrements("PPDP_I_STATUT_CODE_PIC", ((int)statut).ToString(), $"PPDP_UUID_PIC = '{uuid}' AND ADR_ID = {contexte.PanierePdp.idAdr}");

					if (contexte.PanierePdp.iStatutCodeBridato != 0)
						tableAdrPdp.EnvoyerErreurBRIDATO(0, contexte.PanierePdp);
				}
			}
			catch (Exception ex)
			{
				int codeErreurBridato = RecupererCodeErreurDepuisException(ex);
				CreerOuMettreAJourLigneTampon(uuid, statut, dateStatut, contexte.AdrId, codeErreurBridato);
				throw new Exception($"Erreur lors de la mise à jour du statut PA pour la facture PIC {uuid} : {ex.Message}", ex);
			}
		}

		/// <summary>
		/// Selects which PDP UUID to search with. Buyer statuses use the buyer, seller statuses use
		/// the supplier, and any other status uses the buyer if given, otherwise the supplier.
		/// </summary>
		public static ContexteStatutFacturePic RecupererContexteStatutFacturePic(BRIDATOBddDiaClientCnx cnxDia, Guid uuidFacturePic, BRIDATOEnumStatutFacture statut, string uuidFournisseur, string uuidAcheteur)
		{
			string uuidPdpCible = "";
			if (StatutConcerneAcheteur(statut))
				uuidPdpCible = uuidAcheteur;
			else if (StatutConcerneVendeur(statut))
				uuidPdpCible = uuidFournisseur;

			if (string.IsNullOrWhiteSpace(uuidPdpCible))
				uuidPdpCible = !string.IsNullOrWhiteSpace(uuidAcheteur) ? uuidAcheteur : uuidFournisseur;

			return RecupererContexteStatutFacturePic(cnxDia, uuidFacturePic, statut, uuidPdpCible);
		}

		/// <summary>
		/// Looks up the invoice by PIC UUID first, then the PANIERE_PDP row, then the PDP address.
		/// It returns null when none is found, which later makes MiseAjourStatutFactureProd throw.
		/// </summary>
		public static ContexteStatutFacturePic RecupererContexteStatutFacturePic(BRIDATOBddDiaClientCnx cnxDia, Guid uuidFacturePic, BRIDATOEnumStatutFacture statut, string uuidPDP = null)
		{
			if (cnxDia == null)
				throw new ArgumentNullException(nameof(cnxDia));

			var tableFacture = new BRIDATOTableFacture(cnxDia);
			BRIDATOEnrFacture facture = tableFacture.RecupererParUuidPic(uuidFacturePic);

			if (facture != null)
			{
				long adrId = RecupererAdrIdDepuisFacture(cnxDia, facture, statut);
				return new ContexteStatutFacturePic
				{
					AdrId = adrId,
					DaaId = facture.idDaa,
					EcrCode = 0,
					Facture = facture,
					PanierePdp = null,
					Source = "FACTURE",
				};
			}

			var tablePanierePdp = new BRIDATOTablePaniere_pdp(cnxDia);
			BRIDATOEnrPaniere_pdp panierePdp = tablePanierePdp.RecupererParUuidFacture(uuidFacturePic);

			if (panierePdp != null)
			{
				return new ContexteStatutFacturePic
				{
					AdrId = panierePdp.idAdr,
					DaaId = 0,
					EcrCode = 0,
					Facture = null,
					PanierePdp = panierePdp,
					Source = "PANIERE_PDP",
				};
			}

			// The parsed value is whichever UUID was passed as uuidPDP. A null or malformed value
			// skips this step.
			if (Guid.TryParse(uuidPDP, out Guid uuidFournisseur))
			{
				var tableAdresse = new BRIDATOTableAdresse_pdp(cnxDia);
				BRIDATOEnrAdresse_pdp adresse = tableAdresse.RecupererAdressePdp(uuidFournisseur);

				if (adresse?.idAdr > 0)
				{
					// An address-only context leaves DaaId and EcrCode at 0, so an insert into
					// STATUT_PA stores zeros for them.
					return new ContexteStatutFacturePic
					{
						AdrId = adresse.idAdr,
						Source = "ADRESSE_PDP",
					};
				}
			}

			return null;
		}

		/// <summary>
		/// Buyer statuses take the invoice idAdr. Seller statuses take idAdrProduction of the first
		/// company matching sSocCode. Other statuses take idAdr when positive. Each path returns 0
		/// when nothing is found.
		/// </summary>
		private static long RecupererAdrIdDepuisFacture(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrFacture facture, BRIDATOEnumStatutFacture statut)
		{
			if (facture == null)
				return 0;

			if (StatutConcerneAcheteur(statut))
				return facture.idAdr;

			if (StatutConcerneVendeur(statut))
			{
				if (string.IsNullOrWhiteSpace(facture.sSocCode))
					return 0;

				var tableSociete = new BRIDATOTableSociete(cnxDia);
				BRIDATOEnrSociete[] societes = tableSociete.RecupererSocietes(new[] { facture.sSocCode });

				if (societes == null || societes.Length == 0)
					return 0;

				return societes[0].idAdrProduction;
			}

			return facture.idAdr > 0 ? facture.idAdr : 0;
		}

		/// <summary>
		/// Statuses in neither this list nor the seller list fall through to the fallback rules of
		/// the callers.
		/// </summary>
		private static bool StatutConcerneAcheteur(BRIDATOEnumStatutFacture statut)
		{
			switch (statut)
			{
				case BRIDATOEnumStatutFacture.EmisePlateforme:
				case BRIDATOEnumStatutFacture.Completee:
				case BRIDATOEnumStatutFacture.Encaissee:
					return true;
				default:
					return false;
			}
		}

		private static bool StatutConcerneVendeur(BRIDATOEnumStatutFacture statut)
		{
			switch (statut)
			{
				case BRIDATOEnumStatutFacture.Deposee:
				case BRIDATOEnumStatutFacture.RecuePlateforme:
				case BRIDATOEnumStatutFacture.MiseADisposition:
				case BRIDATOEnumStatutFacture.PriseEnCharge:
				case BRIDATOEnumStatutFacture.Aprouvee:
				case BRIDATOEnumStatutFacture.AprouveePartiellement:
				case BRIDATOEnumStatutFacture.EnLitige:
				case BRIDATOEnumStatutFacture.Suspendue:
				case BRIDATOEnumStatutFacture.Refusee:
				case BRIDATOEnumStatutFacture.PaiementTransmis:
				case BRIDATOEnumStatutFacture.Rejetee:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Reads the existing row, then builds an UPDATE when it exists or an INSERT that takes
		/// DaaId and EcrCode from the context. The date literal is quoted as yyyy-MM-dd HH:mm:ss
		/// for MySQL and wrapped in # as MM/dd/yyyy HH:mm:ss for other engines.
		/// </summary>
		private void UpsertStatutFactureProd(Guid uuidFacturePic, BRIDATOEnumStatutFacture statut, DateTime dateStatut, string codeMotif, string commentaire, bool mettreAJourMotif, ContexteStatutFacturePic contexte)
		{
			var statutPa = new SuiviFactures.Modeles.StatutPA();
			_wscompta.Select(_wscompta.NomBaseCompta(), "STATUT_PA", $"SELECT SP_DOC_PIC, SP_STATUT FROM STATUT_PA WHERE SP_DOC_PIC = '{uuidFacturePic}'", statutPa);

			string dateSql = _wscompta.EstMoteurMysql(_wscompta.NomBaseCompta())
				? $"'{dateStatut:yyyy-MM-dd HH:mm:ss}'"
				: $"#{dateStatut:MM/dd/yyyy HH:mm:ss}#";

			var requete = new System.Text.StringBuilder();
			// Motif columns are written only when the caller asks for them and the column exists
			// in this database.
			bool mettreAJourMotifRejet = mettreAJourMotif && ChampStatutPaExiste("SP_MOTIF_REJET", ref _champMotifRejetStatutPaExiste);
			bool mettreAJourCommentaire = mettreAJourMotif && ChampStatutPaExiste("SP_COMMENTAIRE", ref _champCommentaireStatutPaExiste);

			codeMotif = string.IsNullOrWhiteSpace(codeMotif) ? null : codeMotif.Trim();
			commentaire = string.IsNullOrWhiteSpace(commentaire) ? null : commentaire.Trim();

			// A code longer than 50 characters is dropped rather than cut, so a NULL is written in
			// its place.
			if (codeMotif?.Length > 50)
			{
				BRIDATO.Log.BRIDATOLog.Log($"PIC - Code motif ignoré, car supérieur à 50 caractères : UUIDFacturePic={uuidFacturePic}");
				codeMotif = null;
			}

			if (!string.IsNullOrWhiteSpace(statutPa.SP_DOC_PIC))
			{
				requete.AppendLine("UPDATE STATUT_PA ");
				requete.AppendLine($"SET STATUT_PA.SP_STATUT = {((int)statut)}, ");
				requete.Append("    STATUT_PA.SP_DATE = " + dateSql);
				// Each optional column is prefixed with its comma, so the SET list stays valid
				// whichever columns are included.
				if (mettreAJourMotifRejet)
					requete.AppendLine(",").Append("    STATUT_PA.SP_MOTIF_REJET = " + ValeurSqlTexte(codeMotif));
				if (mettreAJourCommentaire)
					requete.AppendLine(",").Append("    STATUT_PA.SP_COMMENTAIRE = " + ValeurSqlTexte(commentaire));
				requete.AppendLine();
				requete.AppendLine($"WHERE STATUT_PA.SP_DOC_PIC = '{uuidFacturePic}'");
			}
			else
			{
				string colonneMotifRejet = mettreAJourMotifRejet ? ", SP_MOTIF_REJET" : string.Empty;
				string valeurMotifRejet = mettreAJourMotifRejet ? ", " + ValeurSqlTexte(codeMotif) : string.Empty;
				string colonneCommentaire = mettreAJourCommentaire ? ", SP_COMMENTAIRE" : string.Empty;
				string valeurCommentaire = mettreAJourCommentaire ? ", " + ValeurSqlTexte(commentaire) : string.Empty;

				requete.AppendLine("INSERT INTO STATUT_PA (SP_DOC_PIC, SP_DAA_ID, ECR_CODE, SP_STATUT, SP_DATE" + colonneMotifRejet + colonneCommentaire + ") ");
				requete.AppendLine($"VALUES ('{uuidFacturePic}', {contexte.DaaId}, {contexte.EcrCode}, {(int)statut}, {dateSql}{valeurMotifRejet}{valeurCommentaire})");
			}

			BRIDATO.Log.BRIDATOLog.Log($"PIC - Upsert STATUT_PA | UUIDFacturePic={uuidFacturePic} | " +
							   $"Statut={(int)statut} | Date={dateStatut:yyyy-MM-dd} | " +
							   $"CodeMotif={codeMotif ?? "<absent>"} | CommentairePresent={!string.IsNullOrWhiteSpace(commentaire)} | " +
							   $"ADR_ID={contexte.AdrId} | DAA_ID={contexte.DaaId} | Source={contexte.Source}");

			_wscompta.Update(_wscompta.NomBaseCompta(), "STATUT_PA", requete.ToString());
		}

		/// <summary>
		/// The WHERE 1=0 probe returns no rows. Any exception is taken to mean the column is
		/// absent. The result is stored through the ref argument into the instance field, so each
		/// column is probed once per instance.
		/// </summary>
		private bool ChampStatutPaExiste(string nomChamp, ref bool? valeurEnCache)
		{
			if (valeurEnCache.HasValue)
				return valeurEnCache.Value;

			try
			{
				_wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "STATUT_PA", "SELECT " + nomChamp + " FROM STATUT_PA WHERE 1=0");
				valeurEnCache = true;
			}
			catch
			{
				valeurEnCache = false;
			}

			return valeurEnCache.Value;
		}

		/// <summary>
		/// Blank values become NULL, and single quotes are doubled, so O'Neil becomes 'O''Neil'.
		/// </summary>
		private static string ValeurSqlTexte(string valeur)
		{
			if (string.IsNullOrWhiteSpace(valeur))
				return "NULL";

			return "'" + valeur.Replace("'", "''") + "'";
		}

		/// <summary>
		/// Does nothing without a positive adrId. It reuses the row for this UUID and address if
		/// one exists, or creates one with idPdoc 0, then stores the status, the error code and the
		/// date.
		/// </summary>
		private void CreerOuMettreAJourLigneTampon(Guid uuidFacturePic, BRIDATOEnumStatutFacture statut, DateTime dateStatut, long adrId, int codeErreurBridato)
		{
			if (adrId <= 0)
				return;

			var tablePanierePdp = new BRIDATOTablePaniere_pdp(_cnxDia);
			BRIDATOEnrPaniere_pdp panierePdp = tablePanierePdp.RecupererParUUID(uuidFacturePic.ToString(), adrId);

			if (panierePdp == null)
			{
				panierePdp = new BRIDATOEnrPaniere_pdp
				{
					idAdr = adrId,
					idPdoc = 0,
					sUuidPic = uuidFacturePic.ToString()
				};
			}

			panierePdp.iStatutCodePic = (int)statut;
			panierePdp.iStatutCodeBridato = codeErreurBridato;
			panierePdp.timestpDispo = dateStatut;
			tablePanierePdp.SauvegardeEnregistrement(panierePdp);

			BRIDATO.Log.BRIDATOLog.Log($"PIC - Ligne tampon PANIERE_PDP créée/mise à jour | UUIDFacturePic={uuidFacturePic} | " +
							   $"ADR_ID={adrId} | Statut={(int)statut} | CodeErreurBRIDATO={codeErreurBridato}");
		}

		/// <summary>
		/// Returns the HTTP status of a WebException response, so a 404 response gives 404. Any
		/// other exception, or an error while reading the response, gives 900.
		/// </summary>
		private static int RecupererCodeErreurDepuisException(Exception ex)
		{
			try
			{
				if (ex is System.Net.WebException webException && webException.Response is System.Net.HttpWebResponse response)
					return (int)response.StatusCode;
			}
			catch
			{
			}

			return 900;
		}

		/// <summary>
		/// Source records which lookup produced the context: "FACTURE", "PANIERE_PDP" or
		/// "ADRESSE_PDP".
		/// </summary>
		public class ContexteStatutFacturePic
		{
			public long AdrId { get; set; }
			public long DaaId { get; set; }
			public int EcrCode { get; set; }
			public BRIDATOEnrFacture Facture { get; set; }
			public BRIDATOEnrPaniere_pdp PanierePdp { get; set; }
			public string Source { get; set; }
		}
	}
}
