using BRIDATO.DiaClient.Gestion.Consommation.Enum;
using BRIDATO.DiaClient.Gestion.Consommation.Filtre;
using BRIDATO.DiaClient.Gestion.Consommation.Modele;
using BRIDATO.DiaClient.Gestion.IA.Enum;
using BRIDATO.DiaClient.Gestion.IA.Modele;
using BRIDATO.DiaClient.Metier.Consommation;
using BRIDATO.DiaClient.Metier.Consommation.Model;
using BRIDATO.DiaClient.Metier.IA.Exceptions;
using BRIDATO.DiaClient.Metier.IA.Objet;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using BRIDATO.DiaClient.Gestion.Securite;

namespace BRIDATO.DiaClient.Metier.IA
{
    /// <summary>
    /// Métier pour la gestion des forfaits IA (achat, récupération, vérification).
    /// </summary>
    public class BRIDATOMetierForfaitIA : BRIDATOMetierDia, IDisposable
    {
        private HttpClient _httpClient;
        private const string URL_IIXVINEX = "https://www.portail-editeur.example";
        private bool _disposed = false;
        private readonly string _codeCollaborateur;
        private BRIDATOMetierConsommation _metierConsommation;

        #region PROPRIETES

        /// <summary>
        /// Created lazily on first use and reused for the lifetime of this instance.
        /// </summary>
        private BRIDATOMetierConsommation MetierConsommation =>
            _metierConsommation ?? (_metierConsommation = new BRIDATOMetierConsommation(cnxDia));

        /// <summary>
        /// Moteurs d'IA proposés.
        /// </summary>
        private static readonly BRIDATOEnumMoteurIA[] _moteursDisponibles =
        [
            BRIDATOEnumMoteurIA.MistralAI,
            BRIDATOEnumMoteurIA.OpenAI
        ];

        /// <summary>
        /// Moteurs d'IA disponibles à l'utilisation.
        /// </summary>
        /// <returns><see cref="BRIDATOEnumMoteurIA"/></returns>
        public BRIDATOEnumMoteurIA[] RecupererMoteursDisponibles()
        {
            return _moteursDisponibles;
        }

        private static readonly int[] _forfaitsDisponibles =
        [
            2,
            15,
            45,
            150
        ];

        /// <summary>
        /// Valeur maximale autorisée pour un forfait.
        /// Unité : Jetons.
        /// </summary>
        public const int FORFAIT_MAX = 2250;

        /// <summary>
        /// Forfaits disponibles à l'achat mensuel.
        /// Unité : Jetons.
        /// </summary>
        /// <returns></returns>
        public int[] RecupererForfaitsDisponibles()
        {
            return _forfaitsDisponibles;
        }

        private static readonly DateTime _finPeriodeGratuite = new DateTime(2026, 7, 1);

        /// <summary>
        /// Vérifie si nous sommes encore en période gratuite.
        /// </summary>
        /// <returns></returns>
        public static bool EstPeriodeGratuite()
        {
            // The comparison uses UTC, so the free period ends at midnight UTC on the given date.
            return DateTime.UtcNow < _finPeriodeGratuite;
        }

        /// <summary>
        /// Récupère la date de fin de la période gratuite.
        /// </summary>
        /// <returns></returns>
        public static DateTime RecupererDateFinPeriodeGratuite()
        {
            return _finPeriodeGratuite;
        }

        /// <summary>
        /// Forfait par défaut pendant la période gratuite.
        /// </summary>
        private static ForfaitIAEtendu FORFAIT_DEFAUT_GRATUIT
        {
            get
            {
                return new ForfaitIAEtendu
                {
                    Forfait = 15,
                    MoteurIA = BRIDATOEnumMoteurIA.MistralAI,
                    DatePriseEffet = DateTime.UtcNow,
                    EstForfaitDefaut = true,
                    ChangementForfaitIA = null,
                    HistoriqueForfait = null,
                };
            }
        }

        /// <summary>
        /// Forfait désactivé.
        /// </summary>
        private static ForfaitIAEtendu FORFAIT_DEFAUT_DESACTIVE
        {
            get
            {
                return new ForfaitIAEtendu
                {
                    Forfait = 0,
                    MoteurIA = BRIDATOEnumMoteurIA.MistralAI,
                    DatePriseEffet = DateTime.UtcNow,
                    EstForfaitDefaut = true,
                    ChangementForfaitIA = null,
                    HistoriqueForfait = null,
                };
            }
        }

        /// <summary>
        /// This string is built once per instance, so its date is the date the instance was
        /// created.
        /// </summary>
        private string FORFAIT_DEFAUT_TEMPORAIRE =
            $"{{ \"forfait\": 15, \"moteur\": {(int)BRIDATOEnumMoteurIA.MistralAI}, \"date_prise_effet\": \"{DateTime.UtcNow:yyyy-MM-dd}\" }}";

        public const string SECTION_FORFAIT_IA = "DIVERS";
        public const string CLE_FORFAIT_IA = "FORFAIT_IA";
        #endregion

        #region CONSTRUCTEUR

        /// <summary>
        /// Initialise une nouvelle instance.
        /// </summary>
        /// <param name="cnx">Connexion à la base de données.</param>
        /// <param name="estVerifCollab"></param>
        public BRIDATOMetierForfaitIA(BRIDATOBddDiaClientCnx cnx, bool estVerifCollab = true)
            : base(cnx)
        {
            try
            {
                // When collaborator checking is off, a failure reading the code is swallowed and
                // the code stays null.
                _codeCollaborateur = cnx?.collabEnCours?.sCode;
            }
            catch
            {
                if (estVerifCollab)
                {
                    throw;
                }
            }

            // Even without an exception, a missing code blocks construction unless checking is
            // off.
            if (estVerifCollab && string.IsNullOrEmpty(_codeCollaborateur))
            {
                throw new ACDIAException(
                    "Impossibler d'identifier le collaborateur en cours. Si le problème persiste, veuillez contacter l'assistance.",
                    BRIDATOEnumCodeRetourIA.CollaborateurInexistant);
            }
        }
        #endregion

        #region METHODES PUBLIQUES

        /// <summary>
        /// Vérifie que le forfait enregistré sur le poste et la période est viable.
        /// </summary>
        /// <returns></returns>
        public BRIDATORetourIA EstIADisponible()
        {
            try
            {
                // The profile block is checked before the plan is read, so a blocked profile never
                // touches the stored plan.
                if (cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.DIA_PARAM_IA_BLOCAGE))
                {
                    return new BRIDATORetourIA()
                    {
                        CodeRetour = BRIDATOEnumCodeRetourIA.UtilisationIABloquee,
                        Message = "L'utilisation de l'IA est bloquée pour ce profil"
                    };
                }

                ForfaitIA forfaitIA = RecupererForfait();

                if (!EstForfaitActif(forfaitIA))
                {
                    throw new ACDIAException($"Nous avons identifié que votre forfait n'est pas actif. Veuillez contacter votre administrateur.", BRIDATOEnumCodeRetourIA.ForfaitInactif);
                }

                return new BRIDATORetourIA()
                {
                    CodeRetour = BRIDATOEnumCodeRetourIA.ForfaitActif,
                    Message = $"Forfait actif",
                    MoteurIA = forfaitIA.MoteurIA,
                };
            }
            catch (ACDIAException exIa)
            {
                return new BRIDATORetourIA()
                {
                    CodeRetour = exIa.CodeRetour,
                    Message = exIa.Message,
                };
            }
            catch (Exception)
            {
                return new BRIDATORetourIA()
                {
                    CodeRetour = BRIDATOEnumCodeRetourIA.ErreurTechnique,
                    Message = $"Une erreur est survenue lors de la vérification du forfait. Si le problème persiste, veuillez contacter l'assistance.",
                };
            }
        }

        /// <summary>
        /// Récupère le forfait enregistré en base de données.
        /// </summary>
        /// <returns></returns>
        public ForfaitIAEtendu RecupererForfait()
        {
            string forfaitBase64 = "";

            // Récupération du paramètre en base de données...
            try
            {
                forfaitBase64 = cnxDia.parametres.getParamMemo(SECTION_FORFAIT_IA, CLE_FORFAIT_IA, "", "");

                // With no stored plan, the result is a default plan built fresh on each call: 15
                // tokens during the free period, otherwise 0. Neither default is written to the
                // database here.
                if (string.IsNullOrEmpty(forfaitBase64))
                {
                    if (EstPeriodeGratuite())
                    {
                        return FORFAIT_DEFAUT_GRATUIT;
                    }

                    return FORFAIT_DEFAUT_DESACTIVE;
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the parameter is reported as an inactive plan rather
                // than as a technical error.
                throw new ACDIAException($"L'IA n’est pas encore activée sur votre environnement.", BRIDATOEnumCodeRetourIA.ForfaitInactif);
            }

            // Décodage...
            string forfaitDecode;
            try
            {
                forfaitDecode = BRIDATOCryptographie.DecryptageAES128(forfaitBase64);
            }
            catch
            {
                // A stored value that cannot be decrypted is deleted before the error is raised.
                // The next read then finds it empty and falls back to the default free or disabled
                // plan.
                cnxDia.parametres.SupprimerParametre("DIVERS", "FORFAIT_IA");
                throw new ACDIAException($"Une erreur est survenue lors de la récupération de votre forfait. Si le problème persiste, veuillez contacter l'assistance.", BRIDATOEnumCodeRetourIA.ErreurTechnique);
            }

            // Désérialisation...
            ForfaitIAEtendu forfaitIAEtendu;
            try
            {
                forfaitIAEtendu = System.Text.Json.JsonSerializer.Deserialize<ForfaitIAEtendu>(forfaitDecode);

                // Récupération du forfait à venir s'il y a
                if (forfaitIAEtendu?.ChangementForfaitIA?.DatePriseEffet <= DateTime.UtcNow)
                {
                    // Changement de mois... la date de prise effet est toujours le premier jour du mois.
                    // On récupère le forfait à venir et on l'enregistre en tant que forfait actif.
                    ForfaitIA forfaitNouveauASauvegarder = new ForfaitIA
                    {
                        Forfait = forfaitIAEtendu.ChangementForfaitIA.Forfait,
                        MoteurIA = forfaitIAEtendu.ChangementForfaitIA.MoteurIA,
                        DatePriseEffet = forfaitIAEtendu.ChangementForfaitIA.DatePriseEffet,
                    };

                    // On remplace le forfait actif par le nouveau forfait et on remet à null le forfait à venir pour mettre à jour l'historique.
                    forfaitIAEtendu.ChangementForfaitIA = null;
                    // The pending change is cleared before saving, so SauvegarderForfait takes the
                    // immediate branch. That branch archives the current plan into the history
                    // when it dates from another month.
                    forfaitIAEtendu = SauvegarderForfait(forfaitIAEtendu, forfaitNouveauASauvegarder, true);
                }

                if (forfaitIAEtendu != null)
                {
                    forfaitIAEtendu.HistoriqueForfait = RemplirHistoriqueForfait(forfaitIAEtendu);
                }
            }
            catch
            {
                throw new ACDIAException(
                    "Une erreur est survenue lors de la récupération de votre forfait. Si le problème persiste, veuillez contacter l'assistance.",
                    BRIDATOEnumCodeRetourIA.ErreurTechnique);
            }

            return forfaitIAEtendu;
        }

        /// <summary>
        /// Récupère les consommations sur les 12 derniers mois (historique des forfaits).
        /// </summary>
        /// <param name="parModule"></param>
        /// <param name="parCollab"></param>
        /// <param name="forfaitPrecharge">Forfait déjà chargé (optimisation performance).</param>
        /// <returns></returns>
        public List<ForfaitConsommation> RecupererForfaitConsoDouzeMois(BRIDATOEnumTypeConsommation[] parModule = null, string[] parCollab = null, ForfaitIAEtendu forfaitPrecharge = null)
        {
            // Récupération du forfait...
            ForfaitIAEtendu forfaitIA = forfaitPrecharge ?? RecupererForfait();
            List<ForfaitConsommation> lesConsommationsDouzeMois = new List<ForfaitConsommation>();

            if (forfaitIA?.HistoriqueForfait == null || !forfaitIA.HistoriqueForfait.Any())
            {
                return lesConsommationsDouzeMois;
            }

            // Construction du filtre pour récupération des consommations...
            DateTime dernierMois = forfaitIA.HistoriqueForfait.Last().DatePriseEffet.Value;
            DateTime premierMois = forfaitIA.HistoriqueForfait.First().DatePriseEffet.Value;

            BRIDATOConsommationFiltre laFiltreConsommationForfaitActuel = new BRIDATOConsommationFiltre
            {
                Modules = parModule,
                Collabs = parCollab,
                AnneeDebut = dernierMois.Year,
                MoisDebut = dernierMois.Month,
                AnneeFin = premierMois.Year,
                MoisFin = premierMois.Month
            };

            // Récupération des consommations pour chaque forfait...
            List<BRIDATOConsommation> lesConsommationsActuel = MetierConsommation.RecupererConsommation(laFiltreConsommationForfaitActuel);
            foreach (ForfaitIA unForfait in forfaitIA.HistoriqueForfait)
            {
                // Each history entry already carries the first of its month, so records are
                // matched by year and month only.
                DateTime moisTraite = unForfait.DatePriseEffet.Value;

                // Récupération des consommations pour ce forfait (en fonction du mois)
                List<BRIDATOConsommation> consommationsDuForfait = lesConsommationsActuel
                    .Where(c => c.DateDerniereConsommation.Year == moisTraite.Year &&
                                c.DateDerniereConsommation.Month == moisTraite.Month)
                    .ToList();

                lesConsommationsDouzeMois.Add(new ForfaitConsommation
                {
                    ForfaitIA = unForfait,
                    Consommations = consommationsDuForfait,
                    DateForfaitConso = moisTraite
                });
            }

            return lesConsommationsDouzeMois;
        }

        /// <summary>
        /// Enregistre le forfait IA choisie par l'utilisateur
        /// </summary>
        /// <param name="forfaitIA"><see cref="ForfaitIABase"/></param>
        /// <returns></returns>
        /// <exception cref="ACDIAException"></exception>
        public async Task EnregistrerForfaitIA(ForfaitIABase forfaitIA)
        {
            // Vérification de la valeur choisie...
            VerifierValeurForfaitOuException(forfaitIA.Forfait);

            // Vérification de la consommation déjà réalisée ce mois-ci...
            if (EstForfaitDepasse(forfaitIA))
            {
                throw new ACDIAException("Impossible de sélectionner ce forfait : il est inférieur à la consommation déjà réalisée ce mois-ci.", BRIDATOEnumCodeRetourIA.ForfaitInvalide);
            }

            // Vérification du moteur IA...
            if (!_moteursDisponibles.Contains(forfaitIA.MoteurIA))
            {
                throw new ACDIAException("Le moteur d'IA sélectionné est indisponible. Veuillez vérifier votre sélection. Si le problème persiste, veuillez contacter l'assistance.", BRIDATOEnumCodeRetourIA.MoteurInvalide);
            }

            try
            {
                // Récupération du forfait actuel (si existant)...
                ForfaitIAEtendu? forfaitEnCours;
                try
                {
                    forfaitEnCours = RecupererForfait();
                }
                catch
                {
                    throw;
                }

                // Si c'est un forfait par défaut, on le considère comme un nouveau départ, donc pas de notification de changement à faire à la facturation.
                if (forfaitEnCours?.EstForfaitDefaut == true)
                {
                    forfaitEnCours = null;
                }

                // Notification à la facturation...
                if (await NotifierFacturation(forfaitEnCours, forfaitIA, true))
                {
                    // Sauvegarde du forfait...
                    var nouveauForfait = new ForfaitIA
                    {
                        Forfait = forfaitIA.Forfait,
                        MoteurIA = forfaitIA.MoteurIA,
                        DatePriseEffet = DateTime.UtcNow
                    };

                    SauvegarderForfait(forfaitEnCours, nouveauForfait, true);
                }
                else
                {
                    throw new Exception("Une erreur s'est produite lors de l'enregistrement du forfait, l'envoie du nouveau forfait à la facturation a échoué.");
                }
            }
            catch (ACDIAException ex) when (ex.CodeRetour == BRIDATOEnumCodeRetourIA.ErreurFacturation)
            {
                throw; // On relance l'exception... pour qu'elle soit gérée dans la couche supérieure
            }
            catch
            {
                throw new ACDIAException($"Une erreur est survenue lors de la sauvegarde de votre nouveau forfait. Si le problème persiste, veuillez contacter l'assistance.", BRIDATOEnumCodeRetourIA.ErreurTechnique);
            }
        }

        /// <summary>
        /// Permet de désactiver le forfait actuel. 
        /// C'est à dire remettre le forfait à 0 pour empêcher l'utilisation de l'IA.
        /// </summary>
        public async Task DesactiverForfait()
        {
            try
            {
                // Récupération du forfait actuel...
                ForfaitIAEtendu? forfaitEnCours = RecupererForfait();

                if (forfaitEnCours == null)
                {
                    throw new Exception("Aucun forfait actif n'a été trouvé. L'IA est déjà désactivée sur votre environnement.");
                }

                // Vérification s'il y a eu de la consommation ce mois-ci...
                decimal consommationActuelle = RecupererConsommationActuelle();

                // Si aucune consommation OU période gratuite, désactivation immédiate
                // Sinon, application au 1er du mois suivant
                bool priseEffetImmediat = false;
                DateTime datePriseEffet;
                // Disabling takes effect immediately when nothing was consumed this month or
                // during the free period. Otherwise it takes effect on the first of next month;
                // for example, 2025-05-20 gives 2025-06-01.
                if (consommationActuelle == 0 || EstPeriodeGratuite())
                {
                    // Désactivation immédiate
                    datePriseEffet = DateTime.UtcNow;
                    priseEffetImmediat = true;
                }
                else
                {
                    // Application au 1er du mois suivant
                    var maintenant = DateTime.UtcNow;
                    datePriseEffet = new DateTime(maintenant.Year, maintenant.Month, 1).AddMonths(1);
                }

                // Création du nouveau forfait à 0...
                ForfaitIA nouveauForfait = new ForfaitIA
                {
                    Forfait = 0,
                    MoteurIA = forfaitEnCours.MoteurIA,
                    DatePriseEffet = datePriseEffet
                };

                // This check is placed after the new plan has been built, because the new plan
                // needs forfaitEnCours.MoteurIA.
                if (forfaitEnCours?.EstForfaitDefaut == true)
                {
                    forfaitEnCours = null;
                }

                // Notification à la facturation...
                if (await NotifierFacturation(forfaitEnCours, nouveauForfait, priseEffetImmediat))
                {
                    // Sauvegarde du forfait...
                    SauvegarderForfait(forfaitEnCours, nouveauForfait, priseEffetImmediat);
                }
                else
                {
                    throw new Exception("Une erreur s'est produite lors de la désactivation du forfait, l'envoie du nouveau forfait à la facturation a échoué.");
                }
            }
            catch (ACDIAException ex) when (ex.CodeRetour == BRIDATOEnumCodeRetourIA.ErreurFacturation)
            {
                throw; // On relance l'exception... pour qu'elle soit gérée dans la couche supérieure
            }
            catch
            {
                throw new ACDIAException($"Une erreur est survenue lors de la désactivation de votre forfait. Si le problème persiste, veuillez contacter l'assistance.", BRIDATOEnumCodeRetourIA.ErreurTechnique);
            }
        }

        /// <summary>
        /// Vérifie si le forfait est actif.
        /// </summary>
        /// <param name="forfait"></param>
        /// <returns></returns>
        public bool EstForfaitActif(ForfaitIA forfait)
        {
            // A plan is active only if it is non-zero, has a date, and that date is not in the
            // future. A null plan yields false, because the lifted DateTime comparison with null
            // is false.
            return forfait?.Forfait != 0 && forfait?.DatePriseEffet != default(DateTime) && forfait?.DatePriseEffet <= DateTime.UtcNow;
        }

        /// <summary>
        /// Vérifie si le forfait est dépassé.
        /// </summary>
        /// <param name="forfaitIA"></param>
        /// <returns></returns>
        public bool EstForfaitDepasse(ForfaitIABase forfaitIA)
        {
            // Période gratuite : dépassement jamais bloqué
            if (EstPeriodeGratuite())
            {
                return false;
            }

            if (forfaitIA == null)
            {
                return true;
            }

            // Consumption equal to the plan already counts as exceeded: 15 tokens used against a
            // 15-token plan returns true.
            return RecupererConsommationActuelle() >= forfaitIA.Forfait;
        }
        #endregion

        #region METHODES PRIVEES

        /// <summary>
        /// Vérifie la valeur du forfait envoyé et lance une exception s'il n'est pas valide.
        /// </summary>
        /// <param name="forfait"></param>
        /// <exception cref="ACDIAException"></exception>
        private void VerifierValeurForfaitOuException(int forfait)
        {
            // Zero is always accepted, because it means disabling.
            if (forfait == 0)
            {
                return; // Désactivation autorisée
            }

            bool valeurCourante = _forfaitsDisponibles.Contains(forfait);
            // Besides the listed values, any positive multiple of 150 is accepted: 300, 450 and so
            // on up to FORFAIT_MAX. With FORFAIT_MAX at 2250, that is 15 × 150.
            bool valeurProgrammee = forfait > 0 && forfait % 150 == 0;

            if (!valeurCourante && !valeurProgrammee)
            {
                throw new ACDIAException(
                    "La valeur du forfait sélectionné est invalide. Veuillez choisir un montant parmi ceux proposés.",
                    BRIDATOEnumCodeRetourIA.ForfaitInvalide);
            }

            // Vérifier la limite maximale
            if (forfait > FORFAIT_MAX)
            {
                throw new ACDIAException(
                    $"La valeur du forfait sélectionné dépasse la limite maximale ({FORFAIT_MAX} jetons).",
                    BRIDATOEnumCodeRetourIA.ForfaitInvalide);
            }
        }

        /// <summary>
        /// Notifie la facturation pour demande de facturation/changement de forfait.
        /// </summary>
        /// <param name="ancienForfait"></param>
        /// <param name="nouveauForfait"></param>
        /// <param name="effetImmediat"></param>
        /// <returns></returns>
        private async Task<bool> NotifierFacturation(ForfaitIABase? ancienForfait, ForfaitIABase nouveauForfait, bool effetImmediat = false)
        {
            // ForfaitIABase est une classe mère commune.

            if (nouveauForfait == null)
            {
                throw new ArgumentNullException(nameof(nouveauForfait));
            }

            // A null previous plan is reported to billing as 0 existing tokens.
            int forfaitExistant = 0; // Le forfait actuellement enregistré
            if (ancienForfait != null)
            {
                forfaitExistant = ancienForfait.Forfait;
            }

            string cltCtr = cnxDia.parametres.getParam("INSTALL", "NUMERO_CLIENT", false);
            string mdpCtr = cnxDia.parametres.getParam("INSTALL", "NUMERO_CONTRAT", false);

            var DonneesClient = new BRIDATOInformationClient(cnxDia.IdentifiantBase, cnxDia.Base, cnxDia.Serveur, cltCtr, mdpCtr);

            // Création du document...
            DOCUMENT xmlDocument = new DOCUMENT
            {
                strXmlFacturation = new strXmlFacturation()
                {
                    iNbJetonExistants = forfaitExistant,
                    iNbJetonsNouveau = nouveauForfait.Forfait,
                    sCollab = _codeCollaborateur,
                    sUUIDBase = DonneesClient.Data.uuid,
                    sCodeClient = cltCtr,
                    sMotDePasse = mdpCtr,
                    sNomServeur = cnxDia.Serveur,
                    sNomBase = cnxDia.Base,
                    sNomPoste = Environment.MachineName,
                    iType = 1,
                    bDesactivationImmediate = effetImmediat,
                }
            };

            // Sérialisation / cryptage...
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(DOCUMENT));
            string xmlEnClair;
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                // The writer uses UTF-8 without a byte order mark, so the XML text read back does
                // not start with a BOM character before it is encrypted.
                using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(memoryStream, new System.Text.UTF8Encoding(false)))
                {
                    xmlSerializer.Serialize(streamWriter, xmlDocument);
                    streamWriter.Flush();
                    // The stream is rewound after flushing so the reader gets the whole serialised
                    // document.
                    memoryStream.Position = 0;
                    using (System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream, System.Text.Encoding.UTF8))
                    {
                        xmlEnClair = streamReader.ReadToEnd();
                    }
                }
            }

            string xml = BRIDATOCryptographie.BRIDATOCrypte(xmlEnClair, false);

            // Appel API...
            HttpResponseMessage reponse;
            try
            {
                reponse = await NotifierFacturationAsync(xml);
            }
            catch (Exception ex)
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.ERREUR, BRIDATOEnumLogClasse.APPLICATION, $"ERREUR : envoi à l'API de facturation impossible -> \r\n {ex}");
                // Network errors are logged and then rethrown. The public callers turn them into
                // ErreurTechnique, because they do not carry ErreurFacturation.
                throw;
            }

            return reponse.IsSuccessStatusCode;
        }

        /// <summary>
        /// Construit l'historique du forfait sur les douze derniers mois, à partir du premier mois où un forfait était actif.
        /// </summary>
        /// <param name="forfaitIA"></param>
        /// <returns></returns>
        private List<ForfaitIA> RemplirHistoriqueForfait(ForfaitIAEtendu forfaitIA)
        {
            // PRINCIPE :
            // L'historique des forfaits est une liste de forfaits avec leurs dates de prise d'effet.
            // Une entrée a été créée à chaque changement de FORFAIT ou MOTEURIA,
            //
            // On souhaite récupérer la liste des douze derniers mois avec :
            // => les informations du mois recherché (forfait et moteur IA à cette date)
            // => la date du mois (pour récupérer les consommations associées)
            if (forfaitIA == null)
            {
                return null;
            }

            if (forfaitIA.HistoriqueForfait == null)
            {
                forfaitIA.HistoriqueForfait = new List<ForfaitIA>();
            }

            // On prend le forfait en cours (celui qui est utilisé ce mois-ci)
            // et on l'ajoute à la liste avec l'historique des forfaits.
            List<ForfaitIA> lesForfaits = new List<ForfaitIA>();
            lesForfaits.AddRange(forfaitIA.HistoriqueForfait);

            // On corrige les dates pour qu'elles pointent toutes le premier du mois
            foreach (ForfaitIA unForfait in lesForfaits)
            {
                if (unForfait.DatePriseEffet != null)
                {
                    // Every history date is normalised to the first of its month so that
                    // month-to-month comparisons work. For example, 2025-03-17 becomes 2025-03-01.
                    // This mutates the entries of forfaitIA.HistoriqueForfait in place, because
                    // lesForfaits holds the same objects.
                    unForfait.DatePriseEffet = new DateTime(unForfait.DatePriseEffet.Value.Year, unForfait.DatePriseEffet.Value.Month, 1);
                }
            }

            lesForfaits.Add(new ForfaitIA()
            {
                Forfait = forfaitIA.Forfait,
                DatePriseEffet = new DateTime(forfaitIA.DatePriseEffet.Value.Year, forfaitIA.DatePriseEffet.Value.Month, 1),
                MoteurIA = forfaitIA.MoteurIA,
            });

            // The list is sorted newest first, so the FirstOrDefault below returns the most recent
            // entry taking effect on or before the target month, which is the plan in force that
            // month.
            lesForfaits = lesForfaits.OrderByDescending(f => f.DatePriseEffet.Value).ToList();

            // On prend les douze derniers mois à partir de ce mois, et on en déduit les forfaits utilisés à chaque mois.
            // Les mois antérieurs au premier forfait actif sont ignorés.
            List<ForfaitIA> forfaits = new List<ForfaitIA>();
            DateTime maintenant = DateTime.UtcNow;

            // Générer une liste des 12 derniers mois
            bool forfaitEnCommencement = false;
            // i runs from 12 down to 1, so the current month is never included: with "now" in
            // 2025-05, the months produced are 2024-05 through 2025-04.
            for (int i = 12; i > 0; i--)
            {
                DateTime moisCible = new DateTime(maintenant.Year, maintenant.Month, 1).AddMonths(-i);

                // Chercher l'entrée la plus récente qui a une date de prise d'effet inférieure ou égale à ce mois-là
                // (c'est-à-dire le forfait en vigueur ce mois-là)
                ForfaitIA? forfaitEnVigueur = lesForfaits.FirstOrDefault(f => f.DatePriseEffet <= moisCible);

                // Months before the first non-zero plan are skipped. Once a non-zero plan has been
                // seen, later months at 0 are still kept, so a plan disabled mid-period shows its
                // zero months.
                if (forfaitEnVigueur != null && (forfaitEnVigueur.Forfait != 0 || forfaitEnCommencement))
                {
                    forfaitEnCommencement = true;

                    // Pour chaque mois, on regarde l'entrée dans l'historique qui est la plus récente à cette date.
                    // Et on l'ajoute à la liste des forfaits.
                    var forfaitIADouzeMois = new ForfaitIA
                    {
                        Forfait = forfaitEnVigueur.Forfait,
                        DatePriseEffet = moisCible, // On met la date du premier jour du mois
                        MoteurIA = forfaitEnVigueur.MoteurIA
                    };

                    forfaits.Add(forfaitIADouzeMois);
                }
            }

            return forfaits.OrderByDescending(f => f.DatePriseEffet.Value).ToList();
        }

        /// <summary>
        /// Appelle l'API de facturation pour envoyer la demande de modification du forfait.
        /// </summary>
        /// <param name="xmlCrypte"></param>
        /// <returns></returns>
        private async Task<HttpResponseMessage?> NotifierFacturationAsync(string xmlCrypte)
        {
            InitialiserClient();

            var content = new StringContent(
                xmlCrypte,
                System.Text.Encoding.UTF8);

            // iSuite serveur exige un Header text/plain sans le charset (charset=utf-8 WorkFlowException).
            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/plain");
            // Setting the media type alone would keep the charset that StringContent added;
            // clearing CharSet sends a bare "text/plain".
            content.Headers.ContentType.CharSet = null;

            return await _httpClient.PostAsync("v1/facturations/commande-jetons", content);
        }

        /// <summary>
        /// Initialise le client Http.
        /// </summary>
        private void InitialiserClient()
        {
            // The client is created once per instance, on first use. Its base address is read from
            // the settings at that moment.
            if (_httpClient != null)
            {
                return;
            }

            // A missing setting produces the relative value "/EspaceClient/". The trailing slash
            // lets the relative path in PostAsync be appended to it.
            string urlEspaceClient = (cnxDia.parametres.getParam("ESPACE_CLIENT", "URL", false)?.Trim() ?? string.Empty) + "/EspaceClient/";
            BRIDATOLog.Log(BRIDATOEnumLogMetier.INFORMATION, BRIDATOEnumLogClasse.APPLICATION, $"L'URL qui sera utilisée pour communiquer avec la facturation est : '{urlEspaceClient}'.");

            // Utilisation du gestionnaire centralisé pour la connexion HttpClient (évite problème de port provisoire temporairement bloqué)
            _httpClient = HttpClientManager.Instance.RecupererClient(
                urlEspaceClient,
                client =>
                {
                    client.Timeout = TimeSpan.FromSeconds(30);
                });
        }

        /// <summary>
        /// Sauvegarde le nouveau forfait sélectionné dans la section.
        /// </summary>
        /// <param name="forfaitEnCours">Le forfait enregistré en base de données.</param>
        /// <param name="nouveauForfait">Le forfait choisi par l'utilisateur.</param>
        /// <param name="priseEffetImmediat"><code>true</code> si l'effet est immédiat, <code>false</code> si le changement est au premier du mois (par exemple).</param>
        /// <exception cref="ACDIAException"></exception>
        private ForfaitIAEtendu SauvegarderForfait(ForfaitIAEtendu forfaitEnCours, ForfaitIA nouveauForfait, bool priseEffetImmediat)
        {
            // Création du forfait...
            DateTime maintenant = DateTime.UtcNow;

            // For an immediate change, the current plan goes into the history only if it took
            // effect in another month. A plan from the current month is overwritten, so each month
            // keeps one history entry.
            if (forfaitEnCours != null && priseEffetImmediat)
            {
                // On remplace le forfait actuel (suppression du forfait à venir s'il y en avait un)
                forfaitEnCours.HistoriqueForfait = forfaitEnCours.HistoriqueForfait ?? new List<ForfaitIA>();

                // Sauvegarde du forfait en cours dans l'historique... SAUF s'il a été enregistré ce mois-ci
                // (on remplace alors directement le forfait du mois en cours)
                if (forfaitEnCours.DatePriseEffet.HasValue)
                {
                    DateTime datePriseEffetActuelle = forfaitEnCours.DatePriseEffet.Value;
                    if (datePriseEffetActuelle.Year != maintenant.Year || datePriseEffetActuelle.Month != maintenant.Month)
                    {
                        // Sauvegarde du forfait en cours dans l'historique uniquement s'il datait d'un autre mois
                        // (les forfaits du mois en cours sont écrasés, pas historisés)
                        forfaitEnCours.HistoriqueForfait.Add(new ForfaitIA()
                        {
                            Forfait = forfaitEnCours.Forfait,
                            MoteurIA = forfaitEnCours.MoteurIA,
                            DatePriseEffet = datePriseEffetActuelle,
                        });
                    }
                }

                // On met à jour le forfait actuel avec le nouveau forfait et date d'effet immédiat
                forfaitEnCours.ChangementForfaitIA = null;
                forfaitEnCours.Forfait = nouveauForfait.Forfait;
                forfaitEnCours.MoteurIA = nouveauForfait.MoteurIA;
                forfaitEnCours.DatePriseEffet = nouveauForfait.DatePriseEffet;
            }
            else if (forfaitEnCours != null && !priseEffetImmediat)
            {
                // On ajoute un forfait futur (qui sera activé au changement de mois lors de la récupération du forfait)
                // On remplace le changement de forfaitIA à venir existant (s'il y en avait un d'avant)
                forfaitEnCours.ChangementForfaitIA = nouveauForfait;
            }
            else
            {
                // Pas de forfait actuel... donc premier forfait créé
                // Mais quand même on écrase l'historique pour avoir un départ propre..., c'est plus serein !
                forfaitEnCours = new ForfaitIAEtendu
                {
                    Forfait = nouveauForfait.Forfait,
                    MoteurIA = nouveauForfait.MoteurIA,
                    DatePriseEffet = nouveauForfait.DatePriseEffet,
                    HistoriqueForfait = new List<ForfaitIA>(),
                };
            }

            // Optimisation mémoire : Garder uniquement les 12 derniers mois dans l'historique...
            // plus la dernière entrée antérieure, qui donne le forfait en vigueur au début de la période.
            if (forfaitEnCours?.HistoriqueForfait != null && forfaitEnCours.HistoriqueForfait.Count > 12)
            {
                DateTime limiteDate = new DateTime(maintenant.Year, maintenant.Month, 1).AddMonths(-12);

                List<ForfaitIA> futursForfaits = forfaitEnCours.HistoriqueForfait
                    .Where(f => f.DatePriseEffet.HasValue && f.DatePriseEffet.Value < limiteDate)
                    .OrderByDescending(f => f.DatePriseEffet.Value)
                    .ToList();

                // On garde le premier futur forfait avant le 12ème mois pour pouvoir remonter les consommations
                if (futursForfaits.Count > 1)
                {
                    foreach (ForfaitIA forfaitAEnlever in futursForfaits.Skip(1))
                    {
                        forfaitEnCours.HistoriqueForfait.Remove(forfaitAEnlever);
                    }
                }
            }

            // Sauvegarde...
            try
            {
                // The value saved is the raw history. Only the in-memory object returned below
                // gets the rebuilt twelve-month view.
                string forfaitJson = System.Text.Json.JsonSerializer.Serialize(forfaitEnCours);
                forfaitJson = BRIDATOCryptographie.CryptageAES128(forfaitJson);
                cnxDia.parametres.setParamMemo("DIVERS", "FORFAIT_IA", forfaitJson);
            }
            catch
            {
                throw new ACDIAException($"Une erreur est survenue lors de l'enregistrement de votre forfait. Si le problème persiste, veuillez contacter l'assistance.", BRIDATOEnumCodeRetourIA.ErreurTechnique);
            }

            // On remet à jour l'historique en fonction des dates... comme pour les données remontées
            forfaitEnCours.HistoriqueForfait = RemplirHistoriqueForfait(forfaitEnCours);
            return forfaitEnCours;
        }

        /// <summary>
        /// Récupère la consommation réalisée sur le mois en cours.
        /// </summary>
        /// <returns>Le nombre de jetons déjà utilisé sur le mois en cours.</returns>
        private decimal RecupererConsommationActuelle()
        {
            try
            {
                DateTime maintenant = DateTime.UtcNow;

                BRIDATOConsommationFiltre filtre = new BRIDATOConsommationFiltre
                {
                    AnneeDebut = maintenant.Year,
                    MoisDebut = maintenant.Month,
                    AnneeFin = maintenant.Year,
                    MoisFin = maintenant.Month
                };

                List<BRIDATOConsommation> consommations = MetierConsommation.RecupererConsommation(filtre);

                // Tokens are summed over every consumption record for the current UTC month; a
                // null list counts as 0.
                return consommations != null ? consommations.Sum(c => c.Jetons) : 0;
            }
            catch
            {
                throw new ACDIAException($"Une erreur est survenue lors de la récupération de la consommation. Si le problème persiste, veuillez contacter l'assistance.", BRIDATOEnumCodeRetourIA.ErreurTechnique);
            }
        }
        #endregion

        #region GESTION MEMOIRE

        /// <summary>
        /// Libère les ressources utilisées par cette instance.
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            // The client belongs to the shared manager, so only this instance's reference is
            // released here.
            _httpClient = null;

            _disposed = true;

            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
