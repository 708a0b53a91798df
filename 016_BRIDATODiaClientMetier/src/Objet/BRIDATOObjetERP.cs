using BRIDATO.DiaClient.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Objet
{
    public class BRIDATOObjetERP
    {
        readonly BRIDATOBddDiaClientCnx cnxDia;
        private const string PARAM_CONNEXION = "connexion";
        private const string PARAM_ACDID = "acdid";

        public BRIDATOObjetERP(BRIDATOBddDiaClientCnx cnx)
        {
            cnxDia = cnx;
        }

        /// <summary>
        /// Builds both parameters. acdid is the server time shifted by HeuresValidite hours,
        /// formatted with the current culture. It is the key that encrypts the connection JSON, and
        /// it is sent encrypted itself. Example: server at 10:00 with HeuresValidite 2 gives a key
        /// reading 12:00.
        /// </summary>
        private Dictionary<string, string> CreerDictionnairePourConnexion(string AdrCode, int HeuresValidite = 0)
        {
            string acdid, connexion;
            // Server clock, the same clock DecrypterChaineConnexion compares against.
            DateTime dh = cnxDia.getDateHeureServer();
            dh = dh.AddHours(HeuresValidite);
            acdid = dh.ToString();

            // The stored password is decrypted and embedded in the JSON. The second argument is
            // true only for the login ADMIN, compared case-insensitively through ToUpper.
            connexion = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(
                JsonConvert.SerializeObject(
                    new ChaineCnxAES128(cnxDia.collabEnCours.sCode, BRIDATOCryptographie.BRIDATODecrypte(cnxDia.collabEnCours.sMotpasseCrypte, cnxDia.collabEnCours.sCode.ToUpper() == "ADMIN"), cnxDia.Serveur, cnxDia.Base, AdrCode)),
                         acdid);

            return new Dictionary<string, string> { { PARAM_CONNEXION, connexion }, { PARAM_ACDID, BRIDATOCryptographie.CryptageAES128(acdid) } };
        }

        private BRIDATOEnrAdresse RecupererDossier(long adrId)
        {
            BRIDATODossierFiltre filtre = new BRIDATODossierFiltre
            {
                adrId = adrId
            };

            // Only the first matching folder is used; null when none matches.
            BRIDATOEnrAdresse[] dossier = new BRIDATOTableAdresse(cnxDia).getDossiers(filtre, true);

            if (dossier.Length > 0)
                return dossier[0];
            else
                return null;
        }

        /// <summary>
        /// Créer l'URL de connexion avec chaine de caractère AES128, utilisateur courant et le code du dossier fourni
        /// </summary>
        public string CreerUrlConnexionCrypteeParAdrCode(string adrCode, int HeuresValidite = 0)
        {
            Dictionary<string, string> dic = CreerDictionnairePourConnexion(adrCode, HeuresValidite);
            // Query-string form of the same two parameters used by the command-line variant.
            return $"{PARAM_CONNEXION}={dic[PARAM_CONNEXION]}&{PARAM_ACDID}={dic[PARAM_ACDID]}";
        }

        public string CreerUrlConnexionCryptee(int HeuresValidite = 0)
        {
            // Zero means no last folder is recorded. Both failure cases throw rather than return
            // null.
            if (cnxDia.collabEnCours.idAdrDernier != 0)
            {
                BRIDATOEnrAdresse dossier = RecupererDossier(cnxDia.collabEnCours.idAdrDernier);
                if (dossier != null)
                    return CreerUrlConnexionCrypteeParAdrCode(dossier.sCode, HeuresValidite);
                else
                    throw new Exception("Dossier non trouvé");
            }
            else
                throw new Exception("Pas de dernier dossier utilisé pour cet utilisateur");
        }

        /// <summary>
        /// Créer la chaine de connexion avec chaine de caractère AES128, utilisateur courant et le code du dossier fourni
        /// </summary>
        public string CreerChaineConnexionCrypteeParAdrCode(string AdrCode, int HeuresValidite = 0)
        {
            Dictionary<string, string> dic = CreerDictionnairePourConnexion(AdrCode, HeuresValidite);
            // Command-line form: each parameter is prefixed by a dash, with one space between
            // them.
            return $"-{PARAM_CONNEXION}={dic[PARAM_CONNEXION]} -{PARAM_ACDID}={dic[PARAM_ACDID]}";
        }

        public string CreerChaineConnexionCryptee(int HeuresValidite = 0)
        {
            if (cnxDia.collabEnCours.idAdrDernier != 0)
            {
                BRIDATOEnrAdresse dossier = RecupererDossier(cnxDia.collabEnCours.idAdrDernier);
                if (dossier != null)
                    return CreerChaineConnexionCrypteeParAdrCode(dossier.sCode, HeuresValidite);
                else
                    throw new Exception("Dossier non trouvé");
            }
            else
                throw new Exception("Pas de dernier dossier utilisé pour cet utilisateur");
        }

        /// <summary>
        /// Crypte une Chaine de connexion, en stockant une chaine chiffrée avec AES128 contenant les informations de connexions, et une chaine AES128 contenant la date de création de la chaine de connexion
        /// </summary>
        public static string CrypterChaineConnexion(ChaineCnxAES128 chaineCnxAES128)
        {
            // Local clock and no validity offset here, while DecrypterChaineConnexion measures age
            // against server time.
            string heure = DateTime.Now.ToString();
            string chaineCryptee = BRIDATOCryptographie.CryptageAES128ChaineAvecCle(JsonConvert.SerializeObject(chaineCnxAES128), heure);
            return $"-{PARAM_CONNEXION}={chaineCryptee} -{PARAM_ACDID}={BRIDATOCryptographie.CryptageAES128(heure)}";
        }

        /// <summary>
        /// Décrypte une chaine de connexion précédemment cryptée par la méthode CrypterChaineConnexion()
        /// </summary>
        public static ChaineCnxAES128 DecrypterChaineConnexion(string chaineCryptee, string cleCryptage)
        {
            // cleCryptage is the encrypted acdid. Once decrypted, it is both the AES key and the
            // creation time.
            string decryptAcdid = BRIDATOCryptographie.DecryptageAES128(cleCryptage);//Clé de décryptage
            ChaineCnxAES128 chaine = JsonConvert.DeserializeObject<ChaineCnxAES128>(BRIDATOCryptographie.DecryptageAES128ChaineAvecCle(chaineCryptee, decryptAcdid));
            DateTime d;
            // If the key does not parse as a date in the current culture, the chain is returned
            // without connecting or checking its age.
            try { d = Convert.ToDateTime(decryptAcdid); }
            catch { return chaine; }

            // Connects with the decrypted credentials only to read the server clock; the
            // connection is disposed before returning.
            using (BRIDATOBddDiaClientCnx cnxDia = new BRIDATOBddDiaClientCnx())
            {
                cnxDia.Connect(chaine.Login, chaine.MotDePasse, chaine.Serveur, chaine.BDD);
                if (cnxDia.isConnecte())
                {
                    // Age is truncated to whole minutes: 10 min 59 s passes, 11 min throws. A key
                    // dated ahead, as with HeuresValidite 2, gives about -120 minutes and passes
                    // until roughly 2 h 10 after creation.
                    if ((int)cnxDia.getDateHeureServer().Subtract(d).TotalMinutes > 10)
                        throw new Exception("Erreur décryptage : Durée de validité de la session dépassée");
                }
                else
                    throw new Exception("La connexion à échouée");
            }
            return chaine;
        }

        /// <summary>
        /// Décrypte une chaine de connexion précédemment cryptée par la méthode CrypterChaineConnexion() mais sans la clé AES128 et donc sans la vérif de date
        /// </summary>
        public static ChaineCnxAES128 DecripterChaineConnexionSansCle(string chaineCryptee)
        {
            // No key and no date check; pairs only with CreerChaineConnexionSansCle.
            return JsonConvert.DeserializeObject<ChaineCnxAES128>(BRIDATOCryptographie.DecryptageAES128(chaineCryptee));
        }

        /// <summary>
        /// Crypte une ChaineCnxAES128 (login, motDePasse, BDDserveur, BDD) pour envoyer les informations de connexion en une seule fois (sans la clé AES128)
        /// </summary>
        public static string CreerChaineConnexionSansCle(ChaineCnxAES128 Chaine128)
        {
            return BRIDATOCryptographie.CryptageAES128(JsonConvert.SerializeObject(Chaine128));
        }
    }

    /// <summary>
    /// Objet nécessaire pour créer une chaine de connexion cryptée avec AES128 sans passer d'un pc à l'ERP
    /// </summary>
    public class ChaineCnxAES128
    {
        /// <summary>
        /// Immutable. Json.NET rebuilds it through this constructor, matching parameter names to
        /// the serialized property names.
        /// </summary>
        private readonly string _login;
        private readonly string _motDePasse;
        private readonly string _serveur;
        private readonly string _bDD;
        private readonly string _codeDossier;

        public ChaineCnxAES128(string login, string motDePasse, string serveur, string bDD, string codeDossier)
        {
            _login = login;
            _motDePasse = motDePasse;
            _serveur = serveur;
            _bDD = bDD;
            _codeDossier = codeDossier;
        }

        public string Login { get { return _login; } }
        public string MotDePasse { get { return _motDePasse; } }
        public string Serveur { get { return _serveur; } }
        public string BDD { get { return _bDD; } }
        public string CodeDossier { get { return _codeDossier; } }
    }
}
