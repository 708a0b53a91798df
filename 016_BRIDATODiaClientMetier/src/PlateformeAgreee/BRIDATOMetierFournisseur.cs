using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.PA.Enum;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Cdar;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.LigneAnnuaire;
using BRIDATO.Log;
using BRIDATO.FacturX;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using static TALRAVEX.BRIDATOTalravex;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee
{
    public class BRIDATOMetierFournisseur : BRIDATOMetierPlateformeAgreee
    {
        BRIDATOTableAdresse_pdp_fournisseur _tableDocAdressePDPFournisseur;

        internal BRIDATOTableAdresse_pdp_fournisseur TableDocAdressePDPFournisseur
        {
            get
            {
                // Created lazily on first access and reused for the lifetime of this instance.
                if (_tableDocAdressePDPFournisseur == null)
                    _tableDocAdressePDPFournisseur = new BRIDATOTableAdresse_pdp_fournisseur(cnxDia);
                return _tableDocAdressePDPFournisseur;
            }
        }

        // Gestion du mode de l'enceinte PA
        private bool? _modeBacASable;

        public BRIDATOMetierFournisseur(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
        }

        public async Task<bool> VerifierConnexionPIC()
        {
            var token = await MetierPIC.RecupererToken();
            // The connection counts as valid only when a token with an access token comes back.
            return token?.AccessToken != null;
        }

        public async Task<Guid> RecupererIdentifiantFournisseur(BRIDATOEnrSociete enrSociete)
        {
            // The supplier id is cached in company settings; only when it is missing or unparsable
            // is a directory line created on the platform and its id stored for the next calls.
            if (Guid.TryParse(cnxDia.parametres.getParamSociete("PDP", "UUID_FOURNISSEUR", enrSociete.sCode, false), out var uuidFournisseur))
            {

                return uuidFournisseur;
            }

            var parametres = new LigneAnnuaireFournisseurParametres() { Siren = enrSociete.Siren, Siret = enrSociete.sSiret };
            uuidFournisseur = await AjouterLigneAnnuaireFournisseur(parametres);

            cnxDia.parametres.setParamSociete("PDP", "UUID_FOURNISSEUR", enrSociete.sCode, uuidFournisseur.ToString());
            return uuidFournisseur;
        }

        public async Task<Guid> EnvoyerFacture(FactureOdParametresFacturX facture, Guid cleClient)
        {
            // Every required field is checked locally before any network call, so an incomplete
            // invoice fails fast with a specific message.
            if (string.IsNullOrEmpty(facture.CheminFichier) || !File.Exists(facture.CheminFichier))
            {
                throw new BRIDATOException("Le fichier facture n'existe pas");
            }
            if (string.IsNullOrEmpty(facture.DateFacture))
            {
                throw new BRIDATOException("La date de la facture n'est pas renseignée");
            }
            if (string.IsNullOrEmpty(facture.NumeroFacture))
            {
                throw new BRIDATOException("Le numéro de la facture n'est pas renseigné");
            }
            if (string.IsNullOrEmpty(facture.Acheteur?.Siren))
            {
                throw new BRIDATOException("Le numéro de siren de l'acheteur n'est pas renseigné");
            }
            if (string.IsNullOrEmpty(facture.Fournisseur?.Siren))
            {
                throw new BRIDATOException("Le numéro de siren du fournisseur n'est pas renseigné");
            }

            return await MetierPIC.EnvoyerFactureAvecFormData(facture, cleClient);
        }

        public async Task<FactureCycleDeVie> RecupererCycleDeVieFacture(Guid uuidFacture, Guid cleClient)
        {
            return await MetierPIC.RecupererCycleDeVieFacture(uuidFacture, cleClient);
        }

        /// <summary>
        /// Envoi le statut d'une facture déjà émise.
        /// Génère automatiquement le fichier CDAR à partir du document FacturX associé (DAA Dia ou id Panière) afin de garantir la cohérence entre les informations métier fournies et le document source.
        /// Les coordonnées de routage (acheteur et fournisseur) issues des parties document sont reportées dans le CDAR afin de cibler correctement le destinataire.
        /// </summary>
        /// <param name="param">Paramètres du statut (statut, UUID facture, montants, motif, documents Dia ou paniere)</param>
        /// <param name="cleClientImposee">Clé client forcée ; si absente elle est déterminée à partir du statut et de la maille de routage</param>
        /// <returns>Identifiant du cycle de vie dans PIC (GUID)</returns>
        public async Task<Guid> EnvoyerStatutFactureAsync(FactureStatutParametres param, Guid? cleClientImposee = null)
        {
            if (param == null)
            {
                throw new ArgumentNullException(nameof(param));
            }

            try
            {
                var talvoDor = new BRIDATO.TalvoDor.PribeVia();
                FileInfo fichierFacturXSource;

                // At least one source is required; when both are set, the storage document id
                // takes precedence over the basket id.
                if (param.DaaId == 0 && param.IdPaniere == 0)
                {
                    throw new BRIDATOException("L'identifiant du document doit être renseigné pour récupérer le document source de la facture.");
                }
                else if (param.DaaId != 0)
                {
                    // Récupérer le fichier facturx contenant le XML de la facture
                    var metierGed = new BRIDATOMetierGed(cnxDia);
                    fichierFacturXSource = metierGed.recupereDocument(param.DaaId, true, false, true);
                }
                else
                {
                    var metierIDepot = new BRIDATOMetierIDepot(cnxDia);

                    var idDepot = metierIDepot.recupDocument(param.IdPaniere);
                    fichierFacturXSource = metierIDepot.recupereFichierIDepot(idDepot.idId);
                }

                // The Factur-X XML is extracted next to the source file, in its own directory,
                // before it is parsed.
                var fichierFacturX = talvoDor.RecupererFactureX(fichierFacturXSource, fichierFacturXSource.Directory);
                // Récupérer les informations de la facture
                var lectureXml = new BRIDATOFacturX();
                // La nature (achat ou vente) ne change rien aux informations du CDAR.
                var reussite = lectureXml.AnalyseFacturX(fichierFacturX.FullName, BRIDATONatureFacturX.Achat);

                (byte[] Contenu, string NomFichier) result = (null, null);
                // The buyer's routing address is kept outside the parse branch so the client key
                // can be resolved from it after the CDAR is built.
                string routageAcheteur = null;
                if (reussite)
                {
                    var info = lectureXml.InfoFactureXMLCDAR();

                    InfosLitigeCdar litige = null;

                    routageAcheteur = info.RoutageAcheteur;

                    // A reason code is required only for disputed and refused statuses; when none
                    // is given, refusal defaults to "DEST_ERR" and dispute to "AUTRE".
                    if (param.CycleDeVie == BRIDATOEnumStatutFacture.EnLitige || param.CycleDeVie == BRIDATOEnumStatutFacture.Refusee)
                    {
                        var motifCode = string.IsNullOrWhiteSpace(param.CodeMotif)
                            ? (param.CycleDeVie == BRIDATOEnumStatutFacture.Refusee ? "DEST_ERR" : "AUTRE")
                            : param.CodeMotif.Trim().ToUpperInvariant();

                        // Enum.TryParse also accepts numeric strings such as "42" that match no
                        // member, so Enum.IsDefined is checked as well to reject codes outside the
                        // reference list.
                        if (!Enum.TryParse<BRIDATOEnumCodeMotifStatutFacture>(motifCode, true, out var motifValeur) || !Enum.IsDefined(typeof(BRIDATOEnumCodeMotifStatutFacture), motifValeur))
                        {
                            throw new BRIDATOException($"Le code motif '{motifCode}' n'est pas reconnu par le référentiel des cycles de vie.");
                        }

                        litige = new InfosLitigeCdar
                        {
                            CodeMotif = motifCode,
                            Motif = string.IsNullOrWhiteSpace(param.Commentaire) ? null : param.Commentaire.Trim()
                        };
                    }

                    // Recopie intégrale des identités parties (SIREN/SIRET) et des coordonnées de routage depuis les comptes concernes du document (Fournisseur = vendeur, Acheteur = acheteur).
                    // Ces informations sont indispensables pour que PIC affecte le cycle de vie à la bonne entreprise.
                    // Chaque bloc porte l'identifiant de scheme explicitement si renseigné dans le document.
                    var informationFacture = new InformationFactureCDAR
                    {
                        Statut = param.CycleDeVie,
                        NumeroFacture = info.NumeroFacture,
                        DateFacture = info.DateEmission,
                        SiretVendeur = info.SiretVendeur,
                        SiretAcheteur = info.SiretAcheteur,
                        RaisonSocialVendeur = info.VendeurRaisonSociale,
                        RaisonSocialAcheteur = info.AcheteurRaisonSociale,
                        TypeDocumentOrigine = info.CodeTypeFacture,
                        PourPpf = false,
                        MontantFinancier = param.MontantFinancierEcheance ?? info.MontantTtc,
                        TauxTva = info.TauxTva,
                        RoutageVendeur = info.RoutageVendeur,
                        SchemeRoutageVendeur = info.SchemeRoutageVendeur,
                        RoutageAcheteur = info.RoutageAcheteur,
                        SchemeRoutageAcheteur = info.SchemeRoutageAcheteur,
                        Litige = litige
                    };
                    var metierCdar = new BRIDATOMetierCDAR();
                    result = metierCdar.GenererFichierCdar(informationFacture);

                    // Cleanup du repertoire de travail
                    Directory.Delete(BRIDATOFile.RecupererRepertoireTemporaire(cnxDia).FullName, true);
                }
                else
                {
                    // Cleanup inconditionnel
                    Directory.Delete(BRIDATOFile.RecupererRepertoireTemporaire(cnxDia).FullName, true);
                }

                // An empty or missing CDAR, including after a failed parse, falls through to the
                // exception below, so a status is never sent without its file.
                if (result.Contenu?.Length > 0)
                {
                    param.FichierCdarNom = result.NomFichier;
                    param.FichierCdar = result.Contenu;
                    Guid cleClient;
                    // A caller-supplied key is used only when it is non-empty; Guid.Empty falls
                    // back to resolving the key from the status and routing address.
                    if (cleClientImposee.HasValue && cleClientImposee.Value != Guid.Empty)
                    {
                        cleClient = cleClientImposee.Value;
                    }
                    else if (!RecupererCleClientPic(param.CycleDeVie, out cleClient, out var erreurCle, routageAcheteur))
                    {
                        throw new BRIDATOException(erreurCle);
                    }
                    return await MetierPIC.MettreAJourCycleDeVieFacture(param, cleClient);
                }

                throw new BRIDATOException("Le fichier CDAR est vide ou l'analyse de la facture source a échoué. L'envoi du statut est annulé.");
            }
            catch (Exception erreur)
            {
                // Every failure is logged and then rethrown unchanged, so callers still receive
                // the original exception.
                BRIDATOLog.Log($"Impossible de générer le fichier CDAR {erreur.Message}");
                throw;
            }
        }

        /// <summary>
        /// Classe un document PDF de la panière sous le plan de classement GED réservé aux factures refusées PA.
        /// </summary>
        /// <param name="idPaniereDoc">Identifiant du document de la panière à classer.</param>
        public void ClasserFactureRefuseeDepuisPaniere(long idPaniereDoc)
        {
            // The destination folder is resolved or created before the transfer, so the document
            // always has a target.
            var arboId = RecupererOuCreerPlanClassementFacturesRefusees();
            var metierIDepot = new BRIDATOMetierIDepot(cnxDia);
            var enrArboAdr = new Gestion.BRIDATOEnrDoc_arbo_adr() { idArboged = arboId };
            metierIDepot.TransfererDocumentEnGed(idPaniereDoc, enrArboAdr);
        }

        /// <summary>
        /// Récupère ou crée automatiquement le plan de classement GED dédié aux factures refusées par la PA.
        /// </summary>
        /// <returns>Identifiant du plan de classement à utiliser.</returns>
        private long RecupererOuCreerPlanClassementFacturesRefusees()
        {
            var metierGed = new BRIDATOMetierGed(cnxDia);
            var tableArbo = new BRIDATOTableArboged(cnxDia);
            Gestion.BRIDATOEnrArboged enrArbo = null;

            // Lookup order: the stored setting id if that plan is visible, then an existing root
            // plan with the expected label, then a new plan whose id is stored for later calls.
            var arboIdStocke = cnxDia.parametres.getParam("GED", "ARBOGED_FACTURES_REFUSEES_PA");
            if (long.TryParse(arboIdStocke, out var arboId))
            {
                tableArbo.EstPlanDeClassementVisible(arboId, out enrArbo);
            }

            if (enrArbo != null && enrArbo.idId != 0)
            {
                return enrArbo.idId;
            }

            // An existing plan found by label is returned without writing its id to the setting,
            // so this lookup runs again on later calls.
            enrArbo = metierGed.RecupererPlanDeClassement(0, "Factures refusées PA");
            if (enrArbo != null)
            {
                return enrArbo.idId;
            }

            enrArbo = new Gestion.BRIDATOEnrArboged()
            {
                bDiffusable = true,
                sLibelle = "Factures refusées PA"
            };

            enrArbo = metierGed.SauvegarderArboged(enrArbo);
            cnxDia.parametres.setParam("GED", "ARBOGED_FACTURES_REFUSEES_PA", enrArbo.idId.ToString());

            return enrArbo.idId;
        }

        async Task<Guid> AjouterLigneAnnuaireFournisseur(LigneAnnuaireFournisseurParametres parametres)
        {
            if (string.IsNullOrEmpty(parametres?.Siren))
            {
                throw new BRIDATOException("Le numéro de siren du fournisseur n'est pas renseigné");
            }

            return await MetierPIC.AjouterLigneAnnuaireFournisseur(parametres);
        }

        #region Mailles d'adressage

        public async System.Threading.Tasks.Task<BRIDATOIdentifiantsAdressageResponse> RecupererIdentifiantsAdressageAcheteur(string siren)
        {
            if (string.IsNullOrEmpty(siren))
            {
                throw new BRIDATOException("Le numéro de siren de l'acheteur n'est pas renseigné");
            }

            return await MetierPIC.RecupererIdentifiantsAdressageAcheteur(siren);
        }

        public BRIDATOEnrAdresse_pdp_fournisseur RecupererMailleAdressageAssigne(long adrId)
        {
            return TableDocAdressePDPFournisseur.RecupererParAdrId(adrId);
        }

        public BRIDATOEnrAdresse_pdp_fournisseur[] RecupererMaillesAdressagesAssignes(IEnumerable<long> adressesIds)
        {
            return TableDocAdressePDPFournisseur.RecupererAdressesPdpFournisseurParAdressesIds(adressesIds);
        }

        /// <summary>
        /// An empty address removes any existing assignment, and returns true even when there was
        /// nothing to delete; otherwise the record is created or updated.
        /// </summary>
        public bool AssignerMailleAdressage(long adrId, string mailleAdressage, BRIDATOEnumTypeMailleAdressage type)
        {
            var adressePdpFournisseur = TableDocAdressePDPFournisseur.RecupererParAdrId(adrId);
            if (string.IsNullOrEmpty(mailleAdressage))
            {
                if (adressePdpFournisseur == null)
                {
                    return true;
                }
                return TableDocAdressePDPFournisseur.DeleteEnregistrement(adressePdpFournisseur);
            }
            if (adressePdpFournisseur == null)
            {
                adressePdpFournisseur = new BRIDATOEnrAdresse_pdp_fournisseur { idAdr = adrId };
            }
            adressePdpFournisseur.sMailleAdressage = mailleAdressage;
            adressePdpFournisseur.iTypeMailleAdressage = (int)type;
            TableDocAdressePDPFournisseur.SauvegardeEnregistrement(adressePdpFournisseur);
            return true;
        }

        public void SauvegarderAdressesPdpFournisseurs(BRIDATOEnrAdresse_pdp_fournisseur[] adressesPdpFournisseurs)
        {
            // Null or empty arrays are ignored so that no save call is made.
            if (adressesPdpFournisseurs != null && adressesPdpFournisseurs.Any())
            {
                TableDocAdressePDPFournisseur.SauvegardeEnregistrements(adressesPdpFournisseurs);
            }
        }

        public BRIDATOFournisseurAcheteurFacture RecupererAcheteur(long adrId)
        {
            var adrPdpFourn = RecupererMailleAdressageAssigne(adrId);
            if (adrPdpFourn == null)
            {
                return null;
            }
            // The stored routing address is split on '_': the first part is the SIREN; a second
            // part that is a valid SIRET makes a SIREN/SIRET address, and any further parts form
            // the routing code. Example: "123456789_12345678900011_SERVICE_A" gives Siret
            // "12345678900011" and CodeRoutage "SERVICE_A".
            var maille = adrPdpFourn.sMailleAdressage.Split('_');
            var type = (BRIDATOEnumTypeMailleAdressage)adrPdpFourn.iTypeMailleAdressage;
            // Le champ iTypeMailleAdressage n'est pas forcément alimenté sur la table adresse_pdp_acheteur.
            //Dans se cas on se base sur le format de la maille d'adressage pour déterminer le type 
            if (type == BRIDATOEnumTypeMailleAdressage.Inconnu)
            {
                // A single part means SIREN only; a second part that is not a valid SIRET is
                // treated as a SIREN suffix, and every remaining part is rejoined with '_' so
                // suffixes that contain underscores survive intact.
                if (maille.Length == 1)
                {
                    adrPdpFourn.iTypeMailleAdressage = (int)BRIDATOEnumTypeMailleAdressage.SirenSeul;
                }
                else if (BRIDATOChaine.isSiretValide(maille[1]))
                {
                    adrPdpFourn.iTypeMailleAdressage = maille.Length == 2
                        ? (int)BRIDATOEnumTypeMailleAdressage.SireSiret
                        : (int)BRIDATOEnumTypeMailleAdressage.SireSiretCoderoutage;
                }
                else
                {
                    adrPdpFourn.iTypeMailleAdressage = (int)BRIDATOEnumTypeMailleAdressage.SireSuffixe;
                }
                type = (BRIDATOEnumTypeMailleAdressage)adrPdpFourn.iTypeMailleAdressage;
            }
            // Siret, SirenSuffixe and CodeRoutage are filled only for the types that carry them
            // and stay null otherwise.
            return new BRIDATOFournisseurAcheteurFacture()
            {
                Siren = maille[0],
                Siret = (type == BRIDATOEnumTypeMailleAdressage.SireSiret || type == BRIDATOEnumTypeMailleAdressage.SireSiretCoderoutage) ? maille[1] : null,
                SirenSuffixe = type == BRIDATOEnumTypeMailleAdressage.SireSuffixe ?  string.Join("_", maille.Skip(1)) : null,
                CodeRoutage = type == BRIDATOEnumTypeMailleAdressage.SireSiretCoderoutage ? string.Join("_", maille.Skip(2)) : null
            };
        }

        /// <summary>
        /// Récupère le GUID client PIC mémorisé sur la fiche de la société d'un dossier comptable.
        /// </summary>
        /// <param name="codeDosCpt">Code dossier comptable</param>
        /// <returns>GUID PIC associé à la société du dossier</returns>
        public string RecupererGuidPicSocieteCompta(string codeDosCpt)
        {
            var tableSoc = new BRIDATOTableSociete(cnxDia);
            var enrSoc = tableSoc.RecupererSocieteDossierCompta(codeDosCpt);
            // enrSoc is dereferenced without a check, so the accounting file must resolve to a
            // company.
            return cnxDia.parametres.getParamSociete("PDP", "UUID_FOURNISSEUR", enrSoc.sCode);
        }

        /// <summary>
        /// Récupère l'adresse PDP (adresse_pdp) correspondant au bureau relié au dossier comptable du fournisseur.
        /// </summary>
        /// <param name="adrId">Identifiant de l'adresse du fournisseur</param>
        /// <returns>Adresse PDP du fournisseur, ou null si non trouvée</returns>
        public BRIDATOEnrAdresse_pdp RecupererAdrPDPParFounnisseurDossier(long adrId)
        {
            var adrPdpFournisseur = RecupererMailleAdressageAssigne(adrId);
            // Pas de fiche "maille d'adressage" liée au dossier : on retombe sur la première adresse PDP du dossier
            if (adrPdpFournisseur == null || string.IsNullOrEmpty(adrPdpFournisseur.sMailleAdressage))
            {
                var adressesPdp = RecupererAdressesPdpParDossier(adrId);
                return adressesPdp.FirstOrDefault();
            }

            var mailleAdressage = adrPdpFournisseur.sMailleAdressage;
            return RecupererAdressePdpParMaille(mailleAdressage);
        }

        /// <summary>
        /// Récupère le guid du client PIC correspondant au statut de la facture 
        /// </summary>
        /// <param name="statut">Niveau de statut</param>
        /// <param name="cleClient">Guid du client PIC</param>
        /// <param name="erreur">Erreur éventuelle</param>
        /// <param name="mailleRoutageAcheteur">Identifiant de routage de l'acheteur</param>
        /// <returns>True si le guid du client PIC a été trouvé</returns>
        public bool RecupererCleClientPic(BRIDATOEnumStatutFacture statut, out Guid cleClient, out string erreur, string mailleRoutageAcheteur = null)
        {
            cleClient = Guid.Empty;
            erreur = null;

            // Cas particulier du statut "Encaissée" : il doit être signé avec le guid PIC du cabinet (dossier en cours).
            if (statut == BRIDATOEnumStatutFacture.Encaissee)
            {
                var guid = RecupererGuidPicSocieteCompta(cnxDia.adresseEnCours.sCode);
                if (Guid.TryParse(guid, out cleClient))
                {
                    return true;
                }

                erreur = "Le cabinet n'est pas relié à une Plateforme Agréée (GUID PIC manquant ou invalide).";
                return false;
            }

            // Le cycle de vie est envoye a une adresse PDP precise - jamais a un ensemble d'adresses.
            // On privilegie la maille de routage de l'acheteur de la facture lorsqu'elle correspond a une
            // adresse PDP de l'adresse en cours ; a defaut, on reprend l'adresse PDP du dossier.
            BRIDATOEnrAdresse_pdp adrPdpSource = null;
            // The buyer's routing address is used only when it maps to a PDP address owned by the
            // current address; otherwise the file's default PDP address is used.
            if (!string.IsNullOrWhiteSpace(mailleRoutageAcheteur))
            {
                var parMaille = RecupererAdressePdpParMaille(mailleRoutageAcheteur);

                // Adresse PDP rattachée à l'adresse en cours : on la retient comme source
                if (parMaille?.idAdr == cnxDia.adresseEnCours.idId)
                {
                    adrPdpSource = parMaille;
                }
            }

            if (adrPdpSource == null)
            {
                adrPdpSource = RecupererAdrPDPParFounnisseurDossier(cnxDia.adresseEnCours.idId);
            }

            // Both a missing PDP address and an unparsable GUID lead to the same error message.
            if (adrPdpSource != null && Guid.TryParse(adrPdpSource.sGuidPic, out cleClient))
            {
                return true;
            }

            erreur = "Le dossier n'est pas relié à une Plateforme Agréée (GUID PIC manquant ou invalide).";
            return false;
        }

        /// <summary>
        /// Détermine si le mode bac à sable est actif pour l'enceinte PA
        /// Le résultat est mis en cache pour éviter les lectures répétées dans l'IHM
        /// </summary>
        /// <returns>True si le mode bac à sable est actif, False sinon</returns>
        public bool ModeBacASable
        {
            get
            {
                // The value is read once per instance and cached; a change to the setting is not
                // seen until a new instance is created.
                if (!_modeBacASable.HasValue)
                {
                    _modeBacASable = cnxDia.parametresWeb.getParamBool("IFACTURE", "MODE_BAC_A_SABLE");
                }
                return _modeBacASable.Value;
            }
        }
        #endregion
    }
}
