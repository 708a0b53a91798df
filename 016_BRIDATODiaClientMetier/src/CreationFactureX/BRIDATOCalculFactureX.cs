using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles;
using BRIDATO.DiaClient.Metier.CreationFactureX.Modeles.Donnees;
using BRIDATO.Log;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.CreationFactureX
{
	/// <summary>
	/// Calcule le modèle métier interne <see cref="FactureFacturX"/> à partir des données factur-x rassemblées.
	/// </summary>
	internal sealed class BRIDATOCalculFactureX
	{
		private const string LIBELLE_COMMENTAIRE = "*";
		private const int LONGUEUR_SIREN = 9;
		private const string NOTE_B2G = "B2G";
		private const string SEPARATEUR_MAILLE = "_";
		private const int DECIMALES_MONTANT = 2;
		private const int DECIMALES_QUANTITE = 4;
		private const int DECIMALES_PRIX = 4;
		private const int DECIMALES_POURCENTAGE = 2;
		private const string PREFIXE_TVA_FRANCE = "FR";
		private static readonly decimal TOLERANCE_CALCUL = 0.01m;

		private readonly BRIDATOOptionsFactureX _options;
		private readonly BRIDATOEnumProfilFactureX _profil;
		private readonly bool _chorus;

		public BRIDATOCalculFactureX(BRIDATOOptionsFactureX options, BRIDATOEnumProfilFactureX profil)
		{
			_options = options;
			_profil = profil;
			_chorus = profil == BRIDATOEnumProfilFactureX.ChorusHistorique;
		}

		public FactureFacturX Calculer(DonneesFactureX donnees, bool envoiPaLvc)
		{
			BRIDATOEnrFacture facture = donnees.Facture;
			bool b2g = EstB2g(donnees);
			List<LigneFacturX> lignes = Lignes(donnees);
			// The historic Chorus profile copies the dossier ventilation as absolute values. EN
			// 16931 rebuilds it from the computed lines.
			List<TvaFacturX> ventilation = _chorus ? donnees.Ventilation.Select(Tva).ToList() : VentilationEn16931(donnees, lignes);

			return new FactureFacturX
			{
				Profil = _profil,
				B2g = b2g,
				CadreFacturation = _chorus ? BRIDATOOutilsFactureX.CodeNorme(BRIDATOEnumCadreFacturationFactureX.ChorusDepotFournisseur) : facture.sTypeVente ?? string.Empty,
				Numero = !string.IsNullOrEmpty(facture.sNum) ? facture.sNum : BRIDATOOutilsFactureX.Identifiant(facture),
				TypeDocument = TypeDocument(donnees),
				DateEmission = _chorus ? Date(facture.dDate) : DateOuNull(facture.dDate),
				Notes = _chorus ? null : Mentions(donnees, b2g),
				Lignes = lignes,
				ReferenceAcheteur = ReferenceAcheteur(donnees.DossierFacturation),
				Vendeur = Vendeur(donnees, envoiPaLvc && donnees.EnvoiElectroniqueActif, b2g),
				Acheteur = Acheteur(donnees, b2g),
				BonCommande = BonCommande(donnees.DossierFacturation, b2g),
				Contrat = Contrat(facture),
				Livraison = Livraison(donnees),
				Devise = _options.Devise,
				MoyenPaiement = MoyenPaiement(donnees.TypeReglement),
				CompteVirement = CompteVirement(donnees),
				Ventilation = ventilation,
				ExigibiliteTva = _options.ExigibiliteTva,
				DateEcheance = _chorus ? Date(facture.dDateEch) : DateOuNull(facture.dDateEch),
				Totaux = _chorus ? Totaux(donnees) : TotauxEn16931(donnees),
				FactureInitiale = FactureInitiale(donnees)
			};
		}

		private BRIDATOEnumTypeDocumentFactureX TypeDocument(DonneesFactureX donnees)
		{
			// In the historic Chorus profile the document is a credit note whenever the total
			// including VAT is zero or negative. In EN 16931 only a reference to an original
			// invoice (idRef non-zero) makes it one, whatever the sign.
			bool avoir = _chorus ? donnees.MontantTtc <= 0 : EstAvoir(donnees);
			return avoir ? BRIDATOEnumTypeDocumentFactureX.Avoir : BRIDATOEnumTypeDocumentFactureX.Facture;
		}

		/// <summary>
		/// Destinataire public : indicateur Chorus du dossier, hors volet Chorus historique.
		/// </summary>
		private bool EstB2g(DonneesFactureX donnees)
		{
			return !_chorus && donnees.DossierFacturation.bChorus;
		}

		/// <summary>
		/// Mentions d'escompte, d'indemnité de recouvrement et de pénalités de retard, reprises des données
		/// ou à défaut des options ; une note B2G est ajoutée pour un destinataire public.
		/// </summary>
		private List<NoteFacturX> Mentions(DonneesFactureX donnees, bool b2g)
		{
			var notes = new List<NoteFacturX>
			{
				Mention(donnees.MentionEscompte, _options.MentionEscompteParDefaut, BRIDATOEnumSujetNoteFactureX.Escompte),
				Mention(donnees.MentionIndemnite, _options.MentionIndemniteParDefaut, BRIDATOEnumSujetNoteFactureX.IndemniteRecouvrement),
				Mention(donnees.MentionPenalites, _options.MentionPenalitesParDefaut, BRIDATOEnumSujetNoteFactureX.PenalitesRetard),
			};
			if (b2g)
			{
				// The B2G note is appended after the three mandatory mentions, and only for a
				// public recipient.
				notes.Add(new NoteFacturX { Texte = NOTE_B2G, Sujet = BRIDATOEnumSujetNoteFactureX.DestinataireB2g });
			}
			return notes;
		}

		/// <summary>
		/// Engagement Chorus du dossier. En volet EN 16931, il n'est émis qu'à destination d'une
		/// administration, et omis s'il est vide.
		/// </summary>
		private string BonCommande(BRIDATOEnrAdresse dossier, bool b2g)
		{
			string engagement = BRIDATOOutilsFactureX.ConvertirRtfEnTexte(dossier.sChorusEngagement);
			if (_chorus)
			{
				// The historic Chorus profile sends the engagement even when it is empty, without
				// the B2G condition.
				return engagement;
			}
			if (!b2g)
			{
				return null;
			}
			return NullSiVide(engagement);
		}

		/// <summary>
		/// Les lignes reprennent l'ordre de lecture de la gestion, sans tri. Une ligne dont le texte vaut
		/// <c>"*"</c> est un commentaire : conservée vide (identifiant <c>0</c>, nom vide) en volet Chorus
		/// historique, ignorée en volet EN 16931.
		/// </summary>
		private List<LigneFacturX> Lignes(DonneesFactureX donnees)
		{
			var lignes = new List<LigneFacturX>();
			int compteur = 0;
			// Lines whose service code is "*" are dropped in both profiles. Only lines whose free
			// text is "*" get the profile-specific comment handling below.
			foreach (BRIDATOEnrLignfact ligne in donnees.Lignes.Where(ligne => ligne.sPrestCode != LIBELLE_COMMENTAIRE))
			{
				string texteLibre = BRIDATOOutilsFactureX.ConvertirRtfEnTexte(ligne.s);
				if (texteLibre == LIBELLE_COMMENTAIRE)
				{
					if (_chorus)
					{
						// The comment line is kept as a placeholder with no amounts or VAT, so the
						// Chorus line order matches the source.
						lignes.Add(new LigneFacturX { Identifiant = "0", Nom = string.Empty, Unite = _options.UniteMesure });
					}
					continue;
				}
				decimal taux = TauxLigne(donnees, ligne);
				var ligneFacturX = new LigneFacturX
				{
					Identifiant = (_chorus ? ligne.idId : ++compteur).ToString(CultureInfo.InvariantCulture),
					Nom = string.IsNullOrEmpty(texteLibre) ? ligne.sPrestCode : ligne.sPrestCode + " : " + texteLibre,
					Unite = _options.UniteMesure,
					CategorieTva = CategorieTva(taux),
					TauxTva = _chorus ? taux * 100 : Arrondir(taux * 100)
				};
				CalculerMontants(donnees, ligne, ligneFacturX);
				lignes.Add(ligneFacturX);
			}
			return lignes;
		}

		/// <summary>
		/// En volet EN 16931, le taux en vigueur de la ligne s'impose lorsqu'il est connu.
		/// À défaut, et toujours en volet Chorus historique, le taux reste celui saisi sur la ligne (<c>rTauxtva</c>).
		/// </summary>
		private decimal TauxLigne(DonneesFactureX donnees, BRIDATOEnrLignfact ligne)
		{
			if (!_chorus && donnees.TauxEnVigueurLignes.TryGetValue(ligne.idId, out decimal taux))
			{
				// Rates in force are stored as percentages, such as 20. Dividing by 100 gives 0.2,
				// the same fraction scale as rTauxtva.
				return taux / 100;
			}
			return (decimal)ligne.rTauxtva;
		}

		/// <summary>
		/// En volet Chorus historique, un prix négatif est rendu positif et la quantité inversée, le montant
		/// gardant son signe ; sinon le montant est pris en valeur absolue.
		/// </summary>
		private void CalculerMontants(DonneesFactureX donnees, BRIDATOEnrLignfact ligne, LigneFacturX ligneFacturX)
		{
			if (!_chorus)
			{
				CalculerMontantsEn16931(donnees, ligne, ligneFacturX);
				return;
			}
			decimal prix = ligne.rPu;
			decimal quantite = ligne.rQte;
			decimal montant = ligne.rPv;
			// A negative price moves its sign onto the quantity, so -10 x 3 becomes 10 x -3. The
			// amount is left untouched in that case only. Otherwise it is made absolute.
			bool negatif = prix < 0;
			if (negatif)
			{
				prix = Math.Abs(prix);
				quantite = -quantite;
			}
			if (!negatif)
			{
				montant = Math.Abs(montant);
			}
			ligneFacturX.PrixNet = prix;
			ligneFacturX.Quantite = quantite;
			ligneFacturX.Montant = montant;
		}

		/// <summary>
		/// En EN 16931, le montant de ligne reprend <c>rPv</c> arrondi et signé ; le prix net unitaire
		/// est recalculé uniquement en cas d'écart d'arrondi avec prix x quantité.
		/// </summary>
		private void CalculerMontantsEn16931(DonneesFactureX donnees, BRIDATOEnrLignfact ligne, LigneFacturX ligneFacturX)
		{
			// The amount is negated only when Sens returns -1, which means a credit note with a
			// negative total.
			decimal montant = Arrondir(ligne.rPv) * Sens(donnees);
			decimal quantite = Arrondir(Math.Abs(ligne.rQte), DECIMALES_QUANTITE);
			decimal prix = Arrondir(Math.Abs(ligne.rPu), DECIMALES_PRIX);
			// The price is kept unless price x quantity rounds to a different amount. For example,
			// 3.3333 x 3 = 9.9999 rounds to 10.00 and is kept. But 3.33 x 3 = 9.99 against 10.00
			// leads to a new price of 10 / 3 = 3.3333.
			if (Arrondir(prix * quantite) != Math.Abs(montant))
			{
				if (quantite == 0)
				{
					// A zero quantity is replaced by 1 to avoid dividing by zero. The unit price
					// then equals the absolute amount.
					quantite = 1;
				}
				prix = Arrondir(Math.Abs(montant) / quantite, DECIMALES_PRIX);
			}
			ligneFacturX.PrixNet = prix;
			// The quantity takes the sign of the amount, and the price stays positive.
			ligneFacturX.Quantite = montant < 0 ? -quantite : quantite;
			ligneFacturX.Montant = montant;
			// A remaining gap above 0.01 is only logged. The line is emitted with the values as
			// computed.
			if (Math.Abs(Arrondir(ligneFacturX.PrixNet * ligneFacturX.Quantite) - ligneFacturX.Montant) > TOLERANCE_CALCUL)
			{
				BRIDATOLog.Log($"FACTUR-X : ligne {ligne.idId} de la facture {donnees.Facture.idId}, montant {ligneFacturX.Montant}" +
					$" différent de prix x quantité ({ligneFacturX.PrixNet} x {ligneFacturX.Quantite}).");
			}
		}

		/// <summary>
		/// Service Chorus du dossier ; omis s'il est vide en volet EN 16931.
		/// </summary>
		private string ReferenceAcheteur(BRIDATOEnrAdresse adresse)
		{
			string valeur = BRIDATOOutilsFactureX.ConvertirRtfEnTexte(adresse.sChorusService);
			if (!_chorus)
			{
				return NullSiVide(valeur);
			}
			return valeur;
		}

		private PartieFacturX Vendeur(DonneesFactureX donnees, bool avecAdresseElectronique, bool b2g)
		{
			BRIDATOEnrSociete cabinet = donnees.Cabinet;
			// Both candidate addresses are built, but the vendor carries one only when sending is
			// requested and electronic sending is active.
			var adresseElectronique = _chorus ? CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.Email, cabinet.sEmail) : CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.AnnuaireFacturation, _options.AdresseElectroniquePaLvc);
			return new PartieFacturX
			{
				IdentifiantComplementaire = b2g ? CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.Siret, SansEspaces(cabinet.sSiret)) : null,
				Nom = cabinet.sNom ?? string.Empty,
				IdentifiantLegal = CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.Sirene, _chorus ? cabinet.sSiret : BRIDATOChaine.Gauche(SansEspaces(cabinet.sSiret), LONGUEUR_SIREN)),
				Adresse = Adresse(cabinet.sPostalCode, cabinet.sAdr1, cabinet.sAdr2, cabinet.sVille, donnees.CodePaysCabinet),
				AdresseElectronique = avecAdresseElectronique ? adresseElectronique : null,
				NumeroTva = NumeroTvaEmis(cabinet.sNumtva)
			};
		}

		/// <summary>
		/// En B2G, l'identifiant complémentaire de l'acheteur est le SIRET Chorus du dossier, sans espace.
		/// </summary>
		private PartieFacturX Acheteur(DonneesFactureX donnees, bool b2g)
		{
			BRIDATOEnrFacture facture = donnees.Facture;
			return new PartieFacturX
			{
				IdentifiantComplementaire = b2g ? CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.Siret, SiretChorus(donnees.DossierFacturation)) : null,
				Nom = facture.sNom ?? string.Empty,
				IdentifiantLegal = CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.Sirene, IdentifiantLegalAcheteur(donnees, b2g)),
				Adresse = Adresse(facture.sPostalCode, facture.sAd1, facture.sAd2, facture.sVille, donnees.CodePaysFacturation),
				AdresseElectronique = AdresseElectroniqueAcheteur(donnees, b2g),
				NumeroTva = NumeroTvaEmis(facture.sNumtva)
			};
		}

		/// <summary>
		/// Maille d'adressage B2G : SIREN, SIRET puis code de routage éventuel, séparés par
		/// <see cref="SEPARATEUR_MAILLE"/> ; vide à défaut de SIRET.
		/// </summary>
		private static string MailleB2g(BRIDATOEnrAdresse dossier)
		{
			string siret = SiretChorus(dossier);
			if (string.IsNullOrEmpty(siret))
			{
				return string.Empty;
			}
			// The mesh is the first 9 characters of the SIRET, "_", then the full SIRET. A
			// 14-character SIRET therefore gives 9 + 1 + 14 characters. The routing code, when
			// present, is appended after a second "_".
			string maille = BRIDATOChaine.Gauche(siret, LONGUEUR_SIREN) + SEPARATEUR_MAILLE + siret;
			string routage = SansEspaces(BRIDATOOutilsFactureX.ConvertirRtfEnTexte(dossier.sChorusRoutage));
			if (!string.IsNullOrEmpty(routage))
			{
				maille += SEPARATEUR_MAILLE + routage;
			}
			return maille;
		}

		private static string SiretChorus(BRIDATOEnrAdresse dossier)
		{
			string siretChorus = BRIDATOOutilsFactureX.ConvertirRtfEnTexte(dossier.sChorusSiret);
			// The Chorus SIRET, converted from RTF, takes precedence. The dossier SIRET is used
			// only when it is empty.
			return SansEspaces(!string.IsNullOrEmpty(siretChorus) ? siretChorus : dossier.sSiret);
		}

		/// <summary>
		/// En volet Chorus historique, le SIRET Chorus du dossier, à défaut son SIRET. En volet EN 16931,
		/// le SIREN : celui du SIRET Chorus en B2G, celui du dossier sinon, et en dernier recours celui
		/// extrait d'un n° de TVA français.
		/// </summary>
		private string IdentifiantLegalAcheteur(DonneesFactureX donnees, bool b2g)
		{
			BRIDATOEnrAdresse dossier = donnees.DossierFacturation;
			if (_chorus)
			{
				// The emptiness test applies to the raw Chorus SIRET, before RTF conversion.
				if (string.IsNullOrEmpty(dossier.sChorusSiret))
				{
					return dossier.sSiret;
				}
				return BRIDATOOutilsFactureX.ConvertirRtfEnTexte(dossier.sChorusSiret);
			}
			if (b2g)
			{
				return BRIDATOChaine.Gauche(SiretChorus(dossier), LONGUEUR_SIREN);
			}
			string siren = BRIDATOChaine.Gauche(SansEspaces(dossier.sSiret), LONGUEUR_SIREN);
			if (!string.IsNullOrEmpty(siren))
			{
				return siren;
			}
			// L'identité légale de l'acheteur est requise (BT-47) ; le SIREN extrait d'un n° de TVA
			// français (FR + clé de contrôle sur 2 caractères + SIREN) en est le repli, jamais l'identifiant
			// du cabinet.
			string numeroTva = SansEspaces(donnees.Facture.sNumtva);
			// A number that does not start with "FR" (in any case) yields an empty legal
			// identifier.
			if (!numeroTva.StartsWith(PREFIXE_TVA_FRANCE, StringComparison.OrdinalIgnoreCase))
			{
				return string.Empty;
			}
			// A French VAT number is FR, a 2-character key, then the SIREN, so its last 9
			// characters are taken. This assumes spaces have already been removed.
			return BRIDATOChaine.Droite(numeroTva, LONGUEUR_SIREN);
		}

		/// <summary>
		/// Adresse électronique de l'acheteur : le SIREN du dossier sous le schéma e-mail en volet Chorus
		/// historique ; en volet EN 16931, la maille d'adressage des données, à défaut la maille B2G ou,
		/// hors B2G, le SIREN du dossier.
		/// </summary>
		private IdentifiantFacturX AdresseElectroniqueAcheteur(DonneesFactureX donnees, bool b2g)
		{
			if (_chorus)
			{
				// In the historic Chorus profile the SIREN goes under the e-mail scheme, taken
				// from the raw dossier SIRET without removing spaces.
				return CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.Email, BRIDATOChaine.Gauche(donnees.DossierFacturation.sSiret, LONGUEUR_SIREN));
			}
			string maille = b2g ? MailleB2g(donnees.DossierFacturation) : BRIDATOChaine.Gauche(SansEspaces(donnees.DossierFacturation.sSiret), LONGUEUR_SIREN);
			// An addressing mesh supplied in the data overrides both computed fallbacks. With
			// neither available, no electronic address is emitted.
			string BT34 = !string.IsNullOrEmpty(donnees.MailleAdressage) ? donnees.MailleAdressage : maille;
			if (string.IsNullOrEmpty(BT34))
			{
				return null;
			}
			else
			{
				return CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX.AnnuaireFacturation, BT34);
			}
		}

		/// <summary>
		/// Lieu de livraison : l'adresse de livraison de la facture lorsqu'elle diffère de l'adresse de
		/// facturation, sinon le seul nom de l'acheteur. En volet Chorus historique, le bloc reste vide.
		/// </summary>
		private LivraisonFacturX Livraison(DonneesFactureX donnees)
		{
			BRIDATOEnrFacture facture = donnees.Facture;
			AdresseLivraisonFactureX adresseLivraison = donnees.AdresseLivraison;
			if (_chorus)
			{
				return new LivraisonFacturX { Nom = string.Empty };
			}
			// A separate delivery block is emitted only when a delivery address id is set, its
			// data was loaded and it differs from the billing address. Otherwise only the buyer
			// name is given.
			if (facture.idAdrLivraison <= 0 || adresseLivraison == null || EstAdresseFacturation(donnees, adresseLivraison))
			{
				return new LivraisonFacturX { Nom = facture.sNom ?? string.Empty };
			}
			string identifiant = facture.idAdrLivraison.ToString(CultureInfo.InvariantCulture);
			return new LivraisonFacturX
			{
				Identifiant = identifiant,
				Nom = adresseLivraison.Nom ?? string.Empty,
				Adresse = Adresse(adresseLivraison.CodePostal, adresseLivraison.Ligne1, adresseLivraison.Ligne2, adresseLivraison.Ville, donnees.CodePaysLivraison)
			};
		}

		/// <summary>
		/// En EN 16931, présent en virement : IBAN et titulaire sont les données du cabinet. En volet
		/// Chorus historique, le bloc est toujours émis, à vide.
		/// </summary>
		private CompteVirementFacturX CompteVirement(DonneesFactureX donnees)
		{
			if (_chorus)
			{
				return new CompteVirementFacturX { Iban = string.Empty, Titulaire = string.Empty };
			}
			// Only payment type 6 maps to a transfer, so only that type emits the account block.
			if (MoyenPaiement(donnees.TypeReglement) != BRIDATOEnumMoyenPaiementFactureX.Virement)
			{
				return null;
			}
			return new CompteVirementFacturX { Iban = donnees.IbanCabinet ?? string.Empty, Titulaire = donnees.Cabinet.sNom ?? string.Empty };
		}

		/// <summary>
		/// Recalcule la ventilation factur-x par taux et catégorie, depuis les lignes calculées.
		/// Le motif d'exonération des lignes exonérées est paramétré dans les options.
		/// </summary>
		private List<TvaFacturX> VentilationEn16931(DonneesFactureX donnees, List<LigneFacturX> lignes)
		{
			return lignes
				.Where(ligne => ligne.CategorieTva != null)
				.GroupBy(ligne => new { Categorie = ligne.CategorieTva.Value, Taux = BRIDATOOutilsFactureX.Normaliser(ligne.TauxTva) })
				.OrderByDescending(groupe => groupe.Key.Taux)
				.Select(groupe =>
				{
					// The base is the sum of the signed line amounts already computed, so a credit
					// note gives a negative base.
					decimal baseHt = Arrondir(groupe.Sum(ligne => ligne.Montant));
					// La TVA est reprise de la ventilation du dossier lorsque le taux correspond ; à défaut,
					// elle est recalculée sur la base du groupe.
					List<VentilationTvaFactureX> ventilations = donnees.Ventilation
						.Where(tva => BRIDATOOutilsFactureX.Normaliser(Arrondir(tva.Taux)) == groupe.Key.Taux)
						.ToList();
					// Several dossier ventilation entries at the same rate are summed. With no
					// match, the VAT is recomputed. For example, a base of 100.00 at 20 gives
					// 20.00.
					decimal montantTva = ventilations.Count > 0 ? ventilations.Sum(tva => tva.MontantTva) * Sens(donnees) : Arrondir(baseHt * groupe.Key.Taux / 100);
					return new TvaFacturX
					{
						Categorie = groupe.Key.Categorie,
						Taux = groupe.Key.Taux,
						Base = baseHt,
						Montant = montantTva,
						MotifExoneration = groupe.Key.Categorie == BRIDATOEnumCategorieTvaFactureX.Exoneree ? _options.MotifExonerationTva : null
					};
				})
				.ToList();
		}

		/// <summary>Totaux du document arrondis, le signe d'avoir appliqué.</summary>
		private static TotauxFacturX TotauxEn16931(DonneesFactureX donnees)
		{
			decimal signe = Sens(donnees);
			decimal totalHt = Arrondir(donnees.MontantHt) * signe;
			decimal totalTva = Arrondir(donnees.MontantTva) * signe;
			decimal totalTtc = Arrondir(donnees.MontantTtc) * signe;
			decimal acompte = Arrondir(donnees.Facture.rAcompte) * signe;
			return new TotauxFacturX
			{
				TotalLignes = totalHt,
				TotalHt = totalHt,
				TotalTva = totalTva,
				TotalTtc = totalTtc,
				Acompte = acompte,
				NetAPayer = totalTtc - acompte
			};
		}

		private static decimal Arrondir(decimal valeur, int decimales = DECIMALES_MONTANT)
		{
			// Midpoints round away from zero. So 2.345 gives 2.35 and -2.345 gives -2.35.
			return Math.Round(valeur, decimales, MidpointRounding.AwayFromZero);
		}

		private TvaFacturX Tva(VentilationTvaFactureX ventilation)
		{
			return new TvaFacturX
			{
				Categorie = CategorieTva(ventilation.Taux),
				Taux = ventilation.Taux,
				Base = Math.Abs(ventilation.BaseHt),
				Montant = Math.Abs(ventilation.MontantTva),
				MotifExoneration = ventilation.Taux == 0 ? _options.MotifExonerationTva : null
			};
		}

		/// <summary>
		/// Facture initiale d'un avoir. En volet Chorus historique, le bloc est toujours émis vide,
		/// sans format de date.
		/// </summary>
		private FactureInitialeFacturX FactureInitiale(DonneesFactureX donnees)
		{
			if (_chorus)
			{
				return new FactureInitialeFacturX { Numero = string.Empty, Date = string.Empty, FormatDateOmis = true };
			}
			if (!EstAvoir(donnees))
			{
				return null;
			}
			// A credit note with no original invoice loaded still emits the block, with an empty
			// number and date.
			return new FactureInitialeFacturX { Numero = donnees.FactureInitiale?.sNum ?? string.Empty, Date = donnees.FactureInitiale != null ? DateOuNull(donnees.FactureInitiale.dDate) ?? string.Empty : string.Empty };
		}

		private AdresseFacturX Adresse(string codePostal, string ligne1, string ligne2, string ville, string codePays)
		{
			return new AdresseFacturX
			{
				CodePostal = _chorus ? BRIDATOOutilsFactureX.Entier(codePostal).ToString(CultureInfo.InvariantCulture) : NullSiVide(codePostal),
				Ligne1 = _chorus ? ligne1 ?? string.Empty : NullSiVide(ligne1),
				Ligne2 = ligne2 ?? string.Empty,
				Ville = ville ?? string.Empty,
				CodePays = codePays ?? string.Empty
			};
		}

		/// <summary>
		/// Totaux en valeur absolue, acompte repris tel quel, net à payer minoré de la valeur absolue
		/// de l'acompte.
		/// </summary>
		private static TotauxFacturX Totaux(DonneesFactureX donnees)
		{
			BRIDATOEnrFacture facture = donnees.Facture;
			decimal totalTtc = Math.Abs(donnees.MontantTtc);
			return new TotauxFacturX
			{
				TotalLignes = Math.Abs(donnees.MontantHt),
				TotalHt = Math.Abs(donnees.MontantHt),
				TotalTva = Math.Abs(donnees.MontantTva),
				TotalTtc = totalTtc,
				Acompte = facture.rAcompte,
				NetAPayer = totalTtc - Math.Abs(facture.rAcompte)
			};
		}

		private static bool EstAvoir(DonneesFactureX donnees)
		{
			return donnees.Facture.idRef != 0;
		}

		private static decimal Sens(DonneesFactureX donnees)
		{
			// The sign is -1 only for a credit note whose total including VAT is negative. A
			// credit note with a positive total keeps positive amounts.
			return EstAvoir(donnees) && donnees.MontantTtc < 0 ? -1 : 1;
		}

		private static bool EstAdresseFacturation(DonneesFactureX donnees, AdresseLivraisonFactureX livraison)
		{
			BRIDATOEnrFacture facture = donnees.Facture;
			return Egal(facture.sNom, livraison.Nom) &&
				Egal(facture.sPostalCode, livraison.CodePostal) &&
				Egal(facture.sAd1, livraison.Ligne1) &&
				Egal(facture.sAd2, livraison.Ligne2) &&
				Egal(facture.sVille, livraison.Ville) &&
				Egal(donnees.CodePaysFacturation, donnees.CodePaysLivraison);
		}

		private static bool Egal(string valeur1, string valeur2)
		{
			// The comparison is ordinal and case-sensitive, and null counts as empty. So a
			// difference only in case or spacing counts as a distinct delivery address.
			return string.Equals(valeur1 ?? string.Empty, valeur2 ?? string.Empty, StringComparison.Ordinal);
		}

		private static NoteFacturX Mention(string mention, string mentionParDefaut, BRIDATOEnumSujetNoteFactureX sujet)
		{
			return new NoteFacturX { Texte = !string.IsNullOrEmpty(mention) ? mention : mentionParDefaut, Sujet = sujet };
		}

		private static BRIDATOEnumCategorieTvaFactureX CategorieTva(decimal taux)
		{
			// Any zero rate is classed as exonerated, and every other rate as standard. No other
			// category is produced.
			return taux == 0 ? BRIDATOEnumCategorieTvaFactureX.Exoneree : BRIDATOEnumCategorieTvaFactureX.Standard;
		}

		private static IdentifiantFacturX CreerIdentifiant(BRIDATOEnumSchemaIdentifiantFactureX schema, string valeur)
		{
			return new IdentifiantFacturX { Schema = schema, Valeur = valeur ?? string.Empty };
		}

		/// <summary>Date de la gestion réécrite sous forme d'entier.</summary>
		private static string Date(string date)
		{
			return BRIDATOOutilsFactureX.Entier(date).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>En EN 16931, une date vide est omise plutôt qu'émise à zéro.</summary>
		private static string DateOuNull(string date)
		{
			// A date that converts to 0 is treated as absent and omitted. Chorus would emit it as
			// "0".
			return BRIDATOOutilsFactureX.Entier(date) != 0 ? Date(date) : null;
		}

		/// <summary>
		/// Le n° de TVA est émis tel quel en volet Chorus historique ; en volet EN 16931, les espaces
		/// sont retirés.
		/// </summary>
		private string NumeroTvaEmis(string numeroTva)
		{
			if (!_chorus)
			{
				return SansEspaces(numeroTva);
			}
			return numeroTva ?? string.Empty;
		}

		/// <summary>Retire les espaces ; une valeur absente donne une chaîne vide.</summary>
		private static string SansEspaces(string valeur)
		{
			// Only plain spaces are removed. Other whitespace is kept.
			return !string.IsNullOrEmpty(valeur) ? valeur.Replace(" ", string.Empty) : string.Empty;
		}

		private static string NullSiVide(string valeur)
		{
			return !string.IsNullOrEmpty(valeur) ? valeur : null;
		}

		/// <summary>
		/// Référence de la facture convertie du RTF ; en volet Chorus historique, l'identifiant de la
		/// facture à défaut, en volet EN 16931 omise si vide.
		/// </summary>
		private string Contrat(BRIDATOEnrFacture facture)
		{
			string ref1 = BRIDATOOutilsFactureX.ConvertirRtfEnTexte(facture.sRef);
			if (!_chorus)
			{
				return NullSiVide(ref1);
			}
			if (string.IsNullOrEmpty(ref1))
			{
				// The historic Chorus profile never leaves the contract reference empty. It falls
				// back to the invoice identifier.
				return BRIDATOOutilsFactureX.Identifiant(facture);
			}
			return ref1;
		}

		/// <summary>Correspondance du type de règlement de la gestion avec le moyen de paiement.</summary>
		private static BRIDATOEnumMoyenPaiementFactureX MoyenPaiement(int typeReglement)
		{
			switch (typeReglement)
			{
				case 1: return BRIDATOEnumMoyenPaiementFactureX.Cheque;
				case 2: return BRIDATOEnumMoyenPaiementFactureX.Especes;
				case 4: return BRIDATOEnumMoyenPaiementFactureX.Prelevement;
				case 6: return BRIDATOEnumMoyenPaiementFactureX.Virement;
				case 7: return BRIDATOEnumMoyenPaiementFactureX.CarteBancaire;
				default: return BRIDATOEnumMoyenPaiementFactureX.Autre;
			}
		}
	}
}
