/*
 * Manages the per-client mandate records of the platform: it reads and writes them through a
 * table, puts batches of clients into pending-signature or validated state, stamps the current
 * client's validation details, files the signed PDF in the GED and removes a mandate along with
 * its tracked platform addresses. The batch methods load the existing records for all ids in one
 * call, match each id in memory, add records for ids that have none, then write the whole list
 * back in a single call. Who signs and where documents go depend on the connection's current
 * address, its web user and its role flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using BRIDATO.Log;
using BRIDATO.Util;
using Bridato.UtilsDivers;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee
{
	public class BRIDATOMetierMandatDelegation : BRIDATOMetierPlateformeAgreee
	{
		#region Tables

		private BRIDATOTableAdresse_pdp_mandat _tableAdressePdpMandat;
		/// <summary>
		/// Built on first access over the same connection and reused for the life of this instance.
		/// </summary>
		internal BRIDATOTableAdresse_pdp_mandat TableAdressePdpMandat
		{
			get { return _tableAdressePdpMandat ?? (_tableAdressePdpMandat = new BRIDATOTableAdresse_pdp_mandat(cnxDia)); }
		}

		#endregion

		#region Propriétés

		private string NomMandatParDefaut
		{
			// Name given to the PDF stored by SauvegarderPdfMandatClient, so the connection must
			// have a current address when the PDF is saved.
			get { return $"Mandat de representation {cnxDia.adresseEnCours.sNom} PA LVC"; }
		}

		#endregion

		#region Constructeurs

		/// <summary>
		/// Constructeur par défaut de la classe BRIDATOMetierMandatDelegation
		/// </summary>
		/// <param name="cnx">Connexion à la base de données DiaClient courante</param>
		public BRIDATOMetierMandatDelegation(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }

		#endregion

		#region Adhesion Pa - accès BRIDATOEnrAdresse_pdp_mandat

		/// <summary>
		/// Récupérer un mandat provenant du dossier
		/// </summary>
		/// <param name="adrId"></param>
		/// <returns></returns>
		public BRIDATOEnrAdresse_pdp_mandat RecupererAdressePdpMandatParDossier(long adrId)
		{
			return TableAdressePdpMandat.RecupererAdressePdpMandatDuDossier(adrId);
		}

		/// <summary>
		/// Récupérer des mandat provenant des dossiers communiqués
		/// </summary>
		/// <param name="idsAdresse"></param>
		/// <returns></returns>
		public BRIDATOEnrAdresse_pdp_mandat[] RecupererAdressePdpMandatParDossier(IEnumerable<long> idsAdresse)
		{
			return TableAdressePdpMandat.RecupererAdressePdpMandatParDossiers(idsAdresse);
		}
			
		/// <summary>
		/// Supprimer un mandat.
		/// </summary>
		/// <param name="enrAdressePdpMandat"></param>
		/// <returns></returns>
		public bool SupprimerAdressePdpMandat(BRIDATOEnrAdresse_pdp_mandat enrAdressePdpMandat)
		{
			return TableAdressePdpMandat.DeleteEnregistrement(enrAdressePdpMandat);
		}

		/// <summary>
		/// Sauvegarder un mandat
		/// </summary>
		/// <param name="enrAdressePdpMandat"></param>
		/// <returns></returns>
		public void SauvegarderAdressePdpMandat(BRIDATOEnrAdresse_pdp_mandat enrAdressePdpMandat)
		{
			TableAdressePdpMandat.SauvegardeEnregistrement(enrAdressePdpMandat);
		}

		/// <summary>
		/// Vérifier le paramètre de date de première signature du mandat général exists.
		/// S'il n'existe pas, on le crée avec la date actuelle.
		/// </summary>
		/// <returns></returns>
		public void VerifierParametreDatePremiereSignatureMandatGeneral()
		{
			// The parameter is written only when it is empty or missing, so the first date
			// recorded stays in place on later calls.
			if (string.IsNullOrEmpty(cnxDia.parametres.getParam("PDP", "DATE_PREMIERE_SIGNATURE_MANDAT_GENERAL", false)))
			{
				cnxDia.parametres.setParam("PDP", "DATE_PREMIERE_SIGNATURE_MANDAT_GENERAL", DateTime.Now.DateTimeVersDateChaine());
			}
		}

		/// <summary>
		/// Envoyer le mandat de délégation externe aux clients
		/// </summary>
		/// <param name="idsDossiers">ids des fiches client</param>
		public void EnvoyerMandatClients(IEnumerable<long> idsDossiers)
		{
			// Existing records for every id are fetched at once, and new records are added to this
			// same list so the single write below covers both.
			List<BRIDATOEnrAdresse_pdp_mandat> lstEnrAdressePdpMandat = RecupererAdressePdpMandatParDossier(idsDossiers).ToList();

			// If an id appears twice, the second pass finds the record added on the first pass and
			// updates it, so no duplicate record is created.
			foreach (long idDossier in idsDossiers)
			{
				BRIDATOEnrAdresse_pdp_mandat enrAdressePdpMandat = lstEnrAdressePdpMandat?.FirstOrDefault(e => e.idAdr == idDossier);
				if (enrAdressePdpMandat == null)
				{
					enrAdressePdpMandat = new BRIDATOEnrAdresse_pdp_mandat
					{
						idAdr = idDossier,
						iStatut = (int) BRIDATOEnumStatutMandat.EnAttenteSignature,
						iType = (int) BRIDATOEnumTypeMandat.ExterneSaas
					};
					lstEnrAdressePdpMandat.Add(enrAdressePdpMandat);
				}
				else
				{
					enrAdressePdpMandat.iStatut = (int) BRIDATOEnumStatutMandat.EnAttenteSignature;
					enrAdressePdpMandat.iType = (int) BRIDATOEnumTypeMandat.ExterneSaas;
					// Clearing the validation date resets a mandate that was already validated,
					// and GenererIdentifiantUnique returns null for it until it is validated
					// again.
					enrAdressePdpMandat.dhDateValidation = string.Empty;
				}
			}
			TableAdressePdpMandat.CreerOuActualiserAdressePdpMandat(lstEnrAdressePdpMandat);
		}

		/// <summary>
		/// Valider des mandats externes
		/// </summary>
		/// <param name="idsDossiers">ids des fiches client</param>
		public void ValiderMandatsExternes(IEnumerable<long> idsDossiers)
		{
			// Same pattern as EnvoyerMandatClients, but each record is marked validated, of
			// external type, and dated now.
			List<BRIDATOEnrAdresse_pdp_mandat> lstEnrAdressePdpMandat = RecupererAdressePdpMandatParDossier(idsDossiers).ToList();

			foreach (long idDossier in idsDossiers)
			{
				BRIDATOEnrAdresse_pdp_mandat enrAdressePdpMandat = lstEnrAdressePdpMandat.FirstOrDefault(e => e.idAdr == idDossier);
				if (enrAdressePdpMandat == null)
				{
					enrAdressePdpMandat = new BRIDATOEnrAdresse_pdp_mandat
					                      {
						                      idAdr = idDossier,
						                      iStatut = (int) BRIDATOEnumStatutMandat.ValideParClient,
						                      iType = (int) BRIDATOEnumTypeMandat.Externe,
					                      	dhDateValidation = DateTime.Now.DateTimeVersDateChaine()
					                      };
					lstEnrAdressePdpMandat.Add(enrAdressePdpMandat);
				}
				else
				{
					enrAdressePdpMandat.iStatut = (int) BRIDATOEnumStatutMandat.ValideParClient;
					enrAdressePdpMandat.iType = (int) BRIDATOEnumTypeMandat.Externe;
					enrAdressePdpMandat.dhDateValidation = DateTime.Now.DateTimeVersDateChaine();
				}
			}
			TableAdressePdpMandat.CreerOuActualiserAdressePdpMandat(lstEnrAdressePdpMandat.ToArray());
		}

		/// <summary>
		/// Préparer les informations de validation du mandat
		/// </summary>
		/// <param name="enrAdressePdpMandat">Enregistrement mandat</param>
		/// <returns></returns>
		public BRIDATOEnrAdresse_pdp_mandat PreparerValidationMandatClient(BRIDATOEnrAdresse_pdp_mandat enrAdressePdpMandat)
		{
			// Returns null for a null record or when the connection is not a client. Nothing is
			// saved here: the record is changed in place and returned, so the caller must persist
			// it, for example through SauvegarderAdressePdpMandat.
			if (enrAdressePdpMandat == null || !cnxDia.estUnClient)
			{
				return null;
			}

			enrAdressePdpMandat.iStatut = (int) BRIDATOEnumStatutMandat.ValideParClient;
			// The code is the current address code for a dossier, the web user email for an
			// administrator, or empty otherwise.
			enrAdressePdpMandat.sCodeValidation = RecupererCodeSignataireMandat();

			// An IP that is already stored is kept, so validating again does not replace the first
			// recorded IP.
			if (string.IsNullOrEmpty(enrAdressePdpMandat.sIpValidation))
			{
				enrAdressePdpMandat.sIpValidation = cnxDia.IP;
			}

			// The code and this date together are the inputs to GenererIdentifiantUnique.
			enrAdressePdpMandat.dhDateValidation = DateTime.Now.DateTimeVersDateChaine();
			return enrAdressePdpMandat;
		}

		/// <summary>
		/// Sauvegarder le mandat client PDF
		/// </summary>
		/// <param name="streamMandatClient"></param>
		/// <returns></returns>
		public long SauvegarderPdfMandatClient(Stream streamMandatClient)
		{
			BRIDATOEnrDocument enrDoc = new BRIDATOEnrDocument
			{
				sNom = NomMandatParDefaut,
				sType = "PDF",
				bDiffusable = true
			};

			BRIDATOEnrDoc_arbo_adr enrDocArboAdr = new BRIDATOEnrDoc_arbo_adr
			{
				idAdr = cnxDia.adresseEnCours.idId,
				idArboged = RecupererIdArboged(),
				oDocument = enrDoc
			};

			// The document replaces any existing one thanks to ecraseSiPresent. The returned value
			// is the new document id, and the folder may be created on the way by
			// RecupererIdArboged.
			return new BRIDATOMetierGed(cnxDia).ajouteDocument(enrDocArboAdr, streamMandatClient, BRIDATOEnumModeAjout.ecraseSiPresent).idId;
		}

		/// <summary>
		/// Suppression d'un mandat
		/// </summary>
		/// <param name="adrId"></param>
		public void AnnulerMandat(long adrId)
		{
			BRIDATOEnrAdresse_pdp[] listEnrAdressePdp = RecupererAdressesPdpParDossier(adrId);

			// Removal goes ahead only if every tracked address has one of these statuses. For
			// example, with two addresses where one is AucuneDemande and the other has any other
			// status, nothing is deleted. An empty array also passes, because All is true on no
			// elements.
			BRIDATOEnumStatutAdhesion[] statutsSuppressionAutorise = { BRIDATOEnumStatutAdhesion.AucuneDemande, BRIDATOEnumStatutAdhesion.ERREUR_Turnover, BRIDATOEnumStatutAdhesion.ERREUR_CleSuspendue };

			//Vérifier s'il existe des adresses PA envoyés à la PA
			if (listEnrAdressePdp == null || listEnrAdressePdp.All(adressePA => statutsSuppressionAutorise.Contains((BRIDATOEnumStatutAdhesion)adressePA.iStatut)))
			{
				BRIDATOEnrAdresse_pdp_mandat enrAdressePdpMandat = RecupererAdressePdpMandatParDossier(adrId);
				if (enrAdressePdpMandat == null)
				{
					return;
				}

				//Supprimer l'ancien document s'il en reste sur la BDD
				if (enrAdressePdpMandat.idDaa > 0)
				{
					// A failure while deleting the old document is logged and swallowed, so the
					// addresses and the mandate are still removed.
					try
					{
						new BRIDATOMetierGed(cnxDia).supprimeDocument(enrAdressePdpMandat.idDaa);
					}
					catch
					{
						BRIDATOLog.Log($"PA : Adhesion PA - Annulation mandat - Aucun document supprimé ayant pour id {enrAdressePdpMandat.idDaa}, car il n'existe plus.");
					}
				}

				//Supprimer les adresses pa suivies dans BRIDATOEnrAdresse_pdp
				if (listEnrAdressePdp != null && listEnrAdressePdp.Any())
				{
					// Tracked addresses are removed before the mandate record itself.
					TableAdressePDP.DeleteEnregistrements(listEnrAdressePdp);
				}

				//Supprimer le mandat
				TableAdressePdpMandat.DeleteEnregistrement(enrAdressePdpMandat);
			}
		}

		/// <summary>
		/// Récupérer l'identifiant unique du mandat signé par le client.
		/// </summary>
		/// <param name="enrAdressePdpMandat">Enregistrement mandat</param>
		/// <returns></returns>
		public string GenererIdentifiantUnique(BRIDATOEnrAdresse_pdp_mandat enrAdressePdpMandat)
		{
			// A null record, or one missing either its code or its date, yields null instead of an
			// identifier.
			if (string.IsNullOrEmpty(enrAdressePdpMandat?.sCodeValidation) ||
				string.IsNullOrEmpty(enrAdressePdpMandat?.dhDateValidation))
			{
				return null;
			}
			// The hash covers the code followed by the date, so validating again with a new date
			// produces a different identifier.
			return BRIDATOCryptographie.GenererHash($"{enrAdressePdpMandat.sCodeValidation}{enrAdressePdpMandat.dhDateValidation}");
		}

        /// <summary>
        /// For a dossier, the label is the director contact's label, or the address label when
        /// there is no director, followed by the address code in brackets. For an administrator, it
        /// is the user label followed by the email in brackets. Otherwise it is empty. The
        /// bracketed value matches what RecupererCodeSignataireMandat stores as the validation
        /// code.
        /// </summary>
        public string GenererLibelleSignataire()
        {
            if (cnxDia.estUnDossier)
            {
                BRIDATOMetierCorresp metierCorresp = new BRIDATOMetierCorresp(cnxDia);
                BRIDATOEnrCorresp corrDirigeant = metierCorresp.RecupererCorrespondantDirigeant(cnxDia.adresseEnCours.idId);
                if (corrDirigeant != null)
                    return corrDirigeant.GetLibelle() + $@" ({cnxDia.adresseEnCours.sCode})";
                else
                    return cnxDia.adresseEnCours.getLibelle() + $@" ({cnxDia.adresseEnCours.sCode})";
            }
            else if (cnxDia.estUnUtilisateurAdministrateur)
            {
                return cnxDia.webuserEnCours.GetLibelle() + $@" ({cnxDia.webuserEnCours.sEmail})";
            }
            else
                return string.Empty;
        }

		/// <summary>
		/// The dossier check comes before the administrator check, so a connection flagged as both
		/// signs with the address code.
		/// </summary>
		private string RecupererCodeSignataireMandat()
		{
			if (cnxDia.estUnDossier)
			{
				return cnxDia.adresseEnCours.sCode;
			}
			if (cnxDia.estUnUtilisateurAdministrateur)
			{
				return cnxDia.webuserEnCours.sEmail;
			}
			return string.Empty;
		}

		/// <summary>
		/// Picks the GED folder for the mandate PDF in this order: the mission-letters folder from
		/// its parameter, then the amendments folder from its parameter, then a root folder found
		/// by label, and as a last resort a newly created folder with that label.
		/// </summary>
		private long RecupererIdArboged()
		{
			BRIDATOMetierGed metierGed = new BRIDATOMetierGed(cnxDia);
			BRIDATOEnrArboged arboged = null;
			BRIDATOTableArboged tableArboged = new BRIDATOTableArboged(cnxDia);

			// A missing or non-numeric parameter skips this candidate.
			if (long.TryParse(cnxDia.parametres.getParam("GED", "ARBOGED_LETTRES_MISSIONS", false), out long arbogedLettreMission))
			{
				// The method's return value is ignored; only the folder passed back through the
				// out argument is checked below.
				tableArboged.EstPlanDeClassementVisible(arbogedLettreMission, out arboged);
			}
			if (arboged != null && arboged.idId != 0)
			{
				return arboged.idId;
			}

			// arboged is reused, so a first lookup that returned a folder with id 0 is replaced
			// here.
			if (long.TryParse(cnxDia.parametres.getParam("GED", "ARBOGED_AVENANTS", false), out long arbogedAvenant))
			{
				tableArboged.EstPlanDeClassementVisible(arbogedAvenant, out arboged);
			}
			if (arboged != null && arboged.idId != 0)
			{
				return arboged.idId;
			}

			// The name here must match the label of the folder created below, or a lookup that finds nothing
			// creates a duplicate folder on every call.
			arboged = metierGed.RecupererPlanDeClassement(0, "Mandat de délégation PA LVC");
			if (arboged != null)
			{
				return arboged.idId;
			}
			
			arboged = new BRIDATOEnrArboged
			{
				bDiffusable = true,
				sLibelle = "Mandat de délégation PA LVC"
			};
			// Returns the id of the folder that was just saved.
			return metierGed.SauvegarderArboged(arboged).idId;
		}

		#endregion
	}
}
