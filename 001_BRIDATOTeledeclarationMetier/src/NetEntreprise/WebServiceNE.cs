using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Reflection;
using System.Globalization;
using BRIDATO.Teledeclaration.Metier.NetEntreprise.Ged;
using System.IO.Compression;
using BRIDATO.Teledeclaration.Metier.JeDeclare;
using BRIDATO.Teledeclaration.Metier.Outils;
using BRIDATO.DiaClient.Metier;

namespace BRIDATO.Teledeclaration.Metier.NetEntreprise
{
    /// <summary>
    /// Deposit result: adds the flux id and the parsed signed deposit notice to the common
    /// response.
    /// </summary>
    public class ReponseDepotNE : ReponseDepot
    {
        /// <summary>
        /// Obtenir / Affecter l'ID du flux
        /// </summary>
        public string IdFlux { get; set; }
        public rapport AvisDepotSigneNE { get; set; }
    }


    /// <summary>
    /// Search result: holds either Retours or Fiches, depending on the document type requested.
    /// </summary>
    public class ReponseListeNE : ReponseListe
    {
        public Ged.retours Retours { get; set; }
        public Ged.fiches Fiches { get; set; }
    }


    public class ReponseDemandeNE : ReponseDemande
    {

    }


    public class WebServiceNE
    {
        //Extrait obtenu de net-entreprises :
        //-----------------------------------
        //
        //Il convient d'utiliser le protocole TLS. Le protocole SSL pouvant être compromis par une attaque
        //de type Poodle et les protocoles TLS avant la version 1.2 pouvant être compromis par des attaques connues.
        //Si votre client est une application .Net (Framework supérieur à la 4.5.1 conseillée) :
        //
        //- pour la connexion à l'API "Authentification" utiliser le protocole TLS 1.2.
        //
        //- pour les connexions purement PESv2/STC de protocole d'échange PESIT v2,
        //=> il n'y aura pas de régression. Pour cela utiliser le protocole de sécurité permettant le plus de sécurité
        //(TLS dans l'ordre décroissant TLS 1.3, 1.2, 1.1, 1.0). Par exemple gérer la propriétés
        //"SecurityProtocol" de l'objet "HttpWebRequest" à positionner avec la valeur "SecurityProtocolType.SystemDefault"
        //en .NET 4.7 / "SecureProtocolType.SSL3/TLS1" en .NET 4.6.1 / Rien en .NET 4.5.
        //
        //- pour toute autre connexion vers le serveur NEt-Entreprises utiliser le protocole TLS avec la version la
        //plus grande disponible (ainsi forcer si le système le permet le TLS 1.2 par défaut n'est pas suffisant :
        //pour la consultation des rapports notamment).
        //Par exemple gérer la propriété "SecurityProtocol" de l'objet "HttpWebRequest" à positionner avec la
        //valeur "SecurityProtocolType.Tls12".



        //Erreur remontée en cas d'appel à DSW (hors PSU1)
        //------------------------------------------------
        //
        //API : “Dépôt des DSN et DSNFP en dehors du process PSU1”
        //
        //        HTTPS error : Interdit
        //        Code=401
        //        L’identifiant ou le mot de passe utilisés ne correspondent pas à un compte PSU1
        //        valide (PSU1 désactivé, problèmes sur la référence PSU1...).
        //
        //        HTTPS error : Non autorisé
        //        Code=403
        //        La version du logiciel utilisé pour se connecter à net-entreprises ne
        //        permet pas de vérifier les habilitations du compte (problème sur une
        //        version de la brique logicielle NetApp). Utiliser la version 2.50.خ3 ou
        //        supérieure.
        //
        //        HTTPS error : Non autorisé
        //        Code=403
        //        Le compte PSU1 n’existe plus (cessation des rétributions de l’organisme : arrêt des
        //        droits sur le site sans suppression du compte).
        //
        //        HTTPS error : service non trouvé
        //        Code=404
        //        Un problème de configuration de la brique d'accès aux informations habilitations
        //        PSU1 (ex : erreur URL).
        //
        //        HTTPS error : Pas acceptable
        //        Code=406
        //        Utilisateur sans habilitation à déposer.
        //
        //API : “Consultation des DSN” RG et Hors RG(MSA)
        //
        //        HTTPS error : Interdit
        //        Code=401
        //        L’identifiant ou le mot de passe utilisé ne correspond pas à un compte net-entreprises valide.
        //
        //        HTTPS error : Non autorisé
        //        Code=403
        //        La version du logiciel utilisé pour se connecter à net-entreprises ne permet
        //        pas de vérifier les habilitations du compte (problème sur une version de la
        //        brique logicielle NetApp). Utiliser la version 2.50.خ3 ou supérieure.
        //
        //        HTTPS error : Non autorisé
        //        Code=403
        //        Le compte n’existe plus, ou il a été désactivé (ex : toutes les habilitations
        //        ont été supprimées sur le compte en base).
        //
        //        HTTPS error : Interdit
        //        Code=404
        //        Un problème de configuration de la brique d'accès aux informations
        //        habilitations PSU1 (ex : erreur URL).



        private readonly OutilsFichiers oOutils = new OutilsFichiers();

        private string erreurMsgComplet;
        /// <summary>
        /// Last error text from TelechargerUrl. DemanderPiece appends it to its failure message.
        /// </summary>
        public string ErrMsgComplet
        {
            get
            {
                return erreurMsgComplet;
            }
            set
            {
                erreurMsgComplet = value;
            }
        }

        /// <summary>
        /// Indique que le serveur à utiliser est un serveur de test.
        /// Valeur par défaut = false.
        /// </summary>
        public bool ServeurDeTest { get; set; }

        /// <summary>
        /// Indique que le serveur à utiliser est en régime général.
        /// </summary>
        public bool RegimeGeneral { get; set; }

        /// <summary>
        /// La variable d'environnement BRIDATO_URL_NETENTREPRISES (ex. http://127.0.0.1:8731), si
        /// elle est définie, remplace le serveur des URL ci-dessous en gardant leur chemin.
        /// </summary>
        private static string UrlServeur(string url)
        {
            string serveur = Environment.GetEnvironmentVariable("BRIDATO_URL_NETENTREPRISES");
            return string.IsNullOrEmpty(serveur) ? url : serveur.TrimEnd('/') + new Uri(url).AbsolutePath;
        }

        /// <summary>
        /// Test and production share the same authentication URL across both regimes; only the
        /// request body's service code differs.
        /// </summary>
        private static readonly string UrlConnectRGTest = UrlServeur("https://test-services.net-entreprises.fr/authentifier/1.0/");
        private static readonly string UrlConnectMSATest = UrlServeur("https://test-services.net-entreprises.fr/authentifier/1.0/");
        private static readonly string UrlConnectRG = UrlServeur("https://services.net-entreprises.fr/authentifier/1.0/");
        private static readonly string UrlConnectMSA = UrlServeur("https://services.net-entreprises.fr/authentifier/1.0/");
        private static readonly string UrlRechercheRGTest = UrlServeur("https://consultation-edit.dsnrg.net-entreprises.fr/");
        private static readonly string UrlRechercheMSATest = UrlServeur("https://consultation-formation.dsnra.net-entreprises.fr/");
        private static readonly string UrlRechercheRG = UrlServeur("https://consultation.dsnrg.net-entreprises.fr/");
        private static readonly string UrlRechercheMSA = UrlServeur("https://consultation.dsnra.net-entreprises.fr/");
        private static readonly string UrlDepotRGTest = UrlServeur("https://depot-edit.dsnrg.net-entreprises.fr/deposer-dsn/1.0/");
        private static readonly string UrlDepotMSATest = UrlServeur("https://depot-formation.dsnra.net-entreprises.fr/deposer-dsn/1.0/");
        private static readonly string UrlDepotRG = UrlServeur("https://depot.dsnrg.net-entreprises.fr/deposer-dsn/1.0/");
        private static readonly string UrlDepotMSA = UrlServeur("https://depot.dsnra.net-entreprises.fr/deposer-dsn/1.0/");
        private static readonly string UrlFicheParamTest = UrlServeur("https://test-fpoc.net-entreprises.fr/lister-fiches-siren/1.0/");
        private static readonly string UrlFicheParam = UrlServeur("https://fpoc.net-entreprises.fr/lister-fiches-siren/1.0/");

        /// <summary>
        /// Every public method reports through these codes instead of throwing: "00" means success
        /// and "99" means failure.
        /// </summary>
        public const string CodeRetOK = "00";
        public const string CodeRetKO = "99";
        public const string IntitRetFichierDeposeOK = "00 : fichier déposé correctement";
        public const string IntitRetRechOK = "00 - Recherche correctement effectuée.";
        public const string IntitRetPieceRetournee = "00 - La pièce a été correctement retournée.";
        public const string IntitRetFichVide = "99 - Le fichier résultat est vide.";
        public const string IntitRetReqKO = "99 - La requête n'a pas pu aboutir.";
        public const string IntitRetPieceNonRetournee = "99 - La pièce correspondante n'a pu être retournée.";
        public const string IntitRetPieceNonRecuperee = "99 - La pièce jointe n'a pu être récupérée.";

        //Correspondance Noeuds / champs retournés par la recherche
        public const string GED_ID_FLUX = "FLUX_ID";
        public const string GED_ID = "ID";
        public const string GED_DATE_DEPOT = "DATE_DEPOT";
        public const string GED_STATUT = "STATUT";
        public const string GED_ID_CAISSE = "CAISSE_ID";
        public const string GED_DELEGATAIRE = "DELEG";
        public const string GED_NATURE_RAPPORT = "NATURE";
        public const string GED_DATE_PUBL = "DATE_PUBL";
        public const string GED_DATE_PROD = "DATE_PROD";
        public const string GED_PRODUCTEUR = "PRODUCTEUR";
        public const string GED_IMPORTE = "IMPORTE";

        /// <summary>
        /// HTTP status codes mapped to the messages shown to the user. Codes not listed here fall
        /// back to the exception message in Connect.
        /// </summary>
        private static KeyValuePair<int, string> Interdit = new KeyValuePair<int, string>(401, "401 : Interdit");
        private static KeyValuePair<int, string> NonAuthorise = new KeyValuePair<int, string>(403, "403 : Non autorisé");
        private static KeyValuePair<int, string> ServNonTrouve = new KeyValuePair<int, string>(404, "404 : service non trouvé");
        private static KeyValuePair<int, string> PasAcceptable = new KeyValuePair<int, string>(406, "406 : Pas acceptable");
        private static KeyValuePair<int, string> MediaNonSupporte = new KeyValuePair<int, string>(415, "415 : Le média n'est pas supporté");
        private static KeyValuePair<int, string> TropDAppels = new KeyValuePair<int, string>(422, "422 : Trop d'appels au service");
        private static KeyValuePair<int, string> VerifierIdentifiants = new KeyValuePair<int, string>(429, "429 : Vérifiez vos identifiants de connexion");
        private static readonly System.Collections.Generic.Dictionary<int, string> dicoErreurs =
              new System.Collections.Generic.Dictionary<int, string> {
                        { Interdit.Key,Interdit.Value },{ NonAuthorise.Key,NonAuthorise.Value },{ ServNonTrouve.Key,ServNonTrouve.Value},
                        { PasAcceptable.Key,PasAcceptable.Value },{ MediaNonSupporte.Key,MediaNonSupporte.Value },{ TropDAppels.Key,TropDAppels.Value},
                        { VerifierIdentifiants.Key,VerifierIdentifiants.Value }};

        /// <summary>
        /// Envoyer / dépôt d'un fichier DSN sur le serveur NetEntreprises
        /// </summary>
        public ReponseDepotNE DeposerDSN(CompteNE compte, PieceJointeNE depot, string repdest)
        {
            // The server choice is taken from the account and stored on the instance, so it also
            // affects later calls made on this instance.
            ReponseDepotNE reponse = new ReponseDepotNE();
            ServeurDeTest = compte.ServeurDeTest;
            RegimeGeneral = compte.RegimeGeneral;

            string nomFicADS;
            try
            {
                // The token is fetched or renewed first. Deposer returns a randomly named XML file
                // that holds the server reply.
                nomFicADS = Deposer(ObtenirJeton(compte), depot.Fichier, repdest);

                reponse.Coderetour = CodeRetOK;
                reponse.Intituleretour = IntitRetFichierDeposeOK;
                reponse.IdFlux = "";
                //A la récupération de l'idflux, on renomme le fichier temporaire pour lui
                //donner son vrai nom.
                reponse.AvisDepotSigneNE = LectureXML.LireAvis<rapport>(nomFicADS);

                // Assumes the reply's Item is an envoi element. A bordereau, or a null Item,
                // throws here and is reported as a failure.
                reponse.IdFlux = ((envoi_type)(reponse.AvisDepotSigneNE).Item).envoi_identification.idflux;

                // Final name, for example "#<idflux>_ADS.xml". The random-named reply file is then
                // removed.
                reponse.Fichier = oOutils.NomFichierUnique(repdest, "#" + reponse.IdFlux + "_ADS");
                File.Copy(nomFicADS, reponse.Fichier);
                File.Delete(nomFicADS);
            }
            catch (Exception ex)
            {
                reponse.Coderetour = CodeRetKO;
                reponse.Intituleretour = ex.Message + "\r\nDeposeDSNNE";
                // Any failure drops the cached token, so the next call authenticates again.
                compte.JetonNE = null;
                //Je ne mets pas le fichier car il n'a pas été créé puisque l'opération s'est mal déroulée.
            }

            return reponse;
        }

        /// <summary>
        /// NOTA : Le fichier de données récupéré dépend de la longueur de la période.
        /// En gros, voila ce qui est récupérable :
        /// de H-1 à H-4 (16 mois) : toutes les données (détails et pièces jointes)
        /// de H-5 à H-24 : atteignable via la recherche par ID.
        /// </summary>
        public ReponseListeNE RechercherParPlage(CompteNE compte, string repDest, DateTime dateD, DateTime dateF, TypeDoc TypeDocument, out string NomficXml, BRIDATOBddDiaClientCnx cnxDia)
        {
            RegimeGeneral = compte.RegimeGeneral;
            ServeurDeTest = compte.ServeurDeTest;

            ReponseListeNE reponse = new ReponseListeNE();
            // Example: 5 March 2024 becomes "20240305000000". The end date uses 235959 so that its
            // whole day is included.
            string dDeb = string.Format("{0:0000}{1:00}{2:00}000000", dateD.Year, dateD.Month, dateD.Day);
            string dFin = string.Format("{0:0000}{1:00}{2:00}235959", dateF.Year, dateF.Month, dateF.Day);

            NomficXml = "";
            try
            {

                string jeton=ObtenirJeton(compte);

                // For parameter sheets, the first 9 digits of the current address SIRET are passed
                // in the id slot. GetDSN uses that slot as the URL suffix for this document type.
                NomficXml = TypeDocument == TypeDoc.FicheParam ? GetDSN(jeton, dDeb, dFin, TypeDocument, repDest, cnxDia.adresseEnCours.sSiret.Substring(0, 9))
                                  : GetDSN(jeton, dDeb, dFin, TypeDocument, repDest);
                if (!string.IsNullOrEmpty(NomficXml))
                {

                    if (TypeDocument == TypeDoc.FicheParam)
                    {
                        fiches listesFiches = new fiches();

                        listesFiches = LectureXML.LireAvis<fiches>(NomficXml);

                        // A file that parses but has no Items is reported as an empty result, not
                        // as a request failure.
                        if (listesFiches.Items != null)
                        {
                            reponse.Fiches = listesFiches;
                            reponse.Coderetour = CodeRetOK;
                            reponse.Intituleretour = IntitRetRechOK;
                        }
                        else
                        {
                            reponse.Coderetour = CodeRetKO;
                            reponse.Intituleretour = IntitRetFichVide;
                        }

                          // Parameter sheets return here, so Retours stays null for this document
                          // type.
                          return reponse;
                    }

                    retours listesRetours = new retours();

                    listesRetours = LectureXML.LireAvis<Ged.retours>(NomficXml);

                    if (listesRetours.Items != null)
                    {
                        reponse.Retours = listesRetours;
                        reponse.Coderetour = CodeRetOK;
                        reponse.Intituleretour = IntitRetRechOK;
                    }
                    else
                    {
                        reponse.Coderetour = CodeRetKO;
                        reponse.Intituleretour = IntitRetFichVide;
                    }

                }
                else
                {
                    reponse.Coderetour = CodeRetKO;
                    reponse.Intituleretour = IntitRetReqKO;
                }
            }
            catch (Exception e)
            {
                reponse.Coderetour = CodeRetKO;
                reponse.Intituleretour = "99 - " + e.Message + "\r\nRechercheParPlage (NE)";
                compte.JetonNE = null;
            }

            return reponse;
        }

        /// <summary>
        /// NOTA : Le fichier de données récupéré dépend de la longueur de la période.
        /// En gros, voila ce qui est récupérable :
        /// de H-1 à H-4 (16 mois) : toutes les données (détails et pièces jointes)
        /// de H-5 à H-24 : atteignable via la recherche par ID.
        /// </summary>
        public ReponseListeNE RechercherParIdFlux(CompteNE compte, string repDest, string idFlux, out string NomficXml)
        {
            RegimeGeneral = compte.RegimeGeneral;
            ServeurDeTest = compte.ServeurDeTest;

            ReponseListeNE reponse = new ReponseListeNE();
            NomficXml = "";

            try
            {
                // Empty dates and the default document type lead GetDSN to the lister-retours-flux
                // path for this id.
                NomficXml = GetDSN(ObtenirJeton(compte), "", "", default(TypeDoc), repDest, idFlux);

                if (!string.IsNullOrEmpty(NomficXml))
                {
                    retours listesRetours = new retours();

                    listesRetours = LectureXML.LireAvis<Ged.retours>(NomficXml);

                    if (listesRetours.Items != null)
                    {
                        reponse.Retours = listesRetours;
                        reponse.Coderetour = CodeRetOK;
                        reponse.Intituleretour = IntitRetRechOK;
                    }
                    else
                    {
                        reponse.Coderetour = CodeRetKO;
                        reponse.Intituleretour = IntitRetFichVide;
                    }
                }
                else
                {
                    reponse.Coderetour = CodeRetKO;
                    reponse.Intituleretour = IntitRetReqKO;
                }
            }
            catch (Exception e)
            {
                reponse.Coderetour = CodeRetKO;
                reponse.Intituleretour = "99 - " + e.Message + "\r\nRechercheParIdFlux";
                compte.JetonNE = null;
            }

            return reponse;
        }

        public ReponseDemandeNE DemanderPiece(CompteNE compte, string Url, TypeDoc typeDocument, string RepDest)
        {
            ReponseDemandeNE reponse = new ReponseDemandeNE();

            try
            {
                RegimeGeneral = compte.RegimeGeneral;
                ServeurDeTest = compte.ServeurDeTest;

                string fichetemp;
                // A false return means the download threw; the message is in ErrMsgComplet.
                if (!TelechargerUrl(compte, RepDest,
                                 Url,
                                 out fichetemp))
                {
                    reponse.Coderetour = CodeRetKO;
                    reponse.Intituleretour = "99 - La pièce correspondante n'a pu être retournée. " + ErrMsgComplet;
                    return reponse;
                }

                // True with an empty name means no file was produced.
                if (!string.IsNullOrEmpty(fichetemp))
                {
                    reponse.Coderetour = CodeRetOK;
                    reponse.Intituleretour = IntitRetPieceRetournee;
                    reponse.Fichier = fichetemp;
                }
                else
                {
                    reponse.Coderetour = CodeRetKO;
                    reponse.Intituleretour = IntitRetPieceNonRecuperee;
                }
                return reponse;
            }
            catch (Exception e)
            {
                reponse.Coderetour = CodeRetKO;
                reponse.Intituleretour = "99 - " + e.Message + "\r\nDemandePiece";
                return reponse;
            }
        }


        /// <param name="compte"></param>
        /// <param name="RepDest"></param>
        /// <param name="url"></param>
        /// <param name="NomficXml"></param>
        public bool TelechargerUrl(CompteNE compte, string RepDest,  string url, out string NomficXml)
        {
            // Returns true only when the download wrote a file. On failure the cached token is
            // cleared and the error text is stored.
            NomficXml = "";
            try
            {
                NomficXml = GetRetourFromUrl(ObtenirJeton(compte), url, RepDest);
                return true;
            }
            catch (Exception e)
            {
                ErrMsgComplet = e.Message;
                compte.JetonNE = null;
                return false;
            }
        }

        //**************************************************************


        private string Deposer(string chaineAuthorisation, string FicDSN, string RepDest)
        {
            try
            {
                // GetTempFileName creates an empty file. The compressed DSN is written over it,
                // and the same file later receives the path of the reply.
                string nomFicTempADS = Path.GetTempFileName();

                Uri myUri;
                if (!ServeurDeTest) myUri = RegimeGeneral ? new Uri(UrlDepotRG) : new Uri(UrlDepotMSA);
                else myUri = RegimeGeneral ? new Uri(UrlDepotRGTest) : new Uri(UrlDepotMSATest);

                //Compression du fichier source dans un temporaire.
                byte[] b = File.ReadAllBytes(FicDSN);
                using (FileStream fs = File.Create(nomFicTempADS))
                {
                    // The GZip stream must be closed before the file is read back, so that the
                    // compressed data is complete on disk.
                    using (GZipStream gs = new GZipStream(fs, CompressionMode.Compress))
                    {
                        gs.Write(b, 0, b.Length);
                        gs.Close();
                    }
                }

                DsnWebClient myWebClient = new DsnWebClient(chaineAuthorisation);
                // The body is the gzip-compressed DSN. DsnWebClient adds the token and the gzip
                // headers.
                byte[] responsebytes = myWebClient.UploadData(myUri.AbsoluteUri, File.ReadAllBytes(nomFicTempADS));

                // The reply is decoded as ASCII before being written to disk.
                string responsestring = Encoding.ASCII.GetString(responsebytes);

                string NomFicXml = GetNameXml(RepDest);
                File.WriteAllText(NomFicXml, responsestring);
                return NomFicXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private string GetDSN(string jeton, string DtDebut, string DtFin, TypeDoc TypeDocument, string Repertoire, string id_Flux = "")
        {
            string nomfic;
            try
            {
                // CONSTRUCTION DE L'URL
                string param = "";
                // The URL suffix depends on the mode: parameter sheets use the id as it stands, a
                // non-empty id selects the per-flux listing, and otherwise the date range is used.
                // The end date is appended only when it is given.
                if (TypeDocument == TypeDoc.FicheParam)
                {
                    param = id_Flux;
                }
                else if (!string.IsNullOrEmpty(id_Flux))
                {
                    param = "lister-retours-flux/1.0/" + id_Flux;
                }
                else
                {
                    param = "lister-retours-declarant/1.0/" + DtDebut;
                    if (!string.IsNullOrEmpty(DtFin))
                    {
                        param += "/" + DtFin;
                    }
                }

                string url;
                if (!ServeurDeTest)
                {
                    if (TypeDocument == TypeDoc.FicheParam)
                    {
                        url = UrlFicheParam + param;
                    }
                    else
                    {
                        url = RegimeGeneral
                              ? UrlRechercheRG + param
                              : UrlRechercheMSA + param;
                    }
                }
                else
                {
                    if (TypeDocument == TypeDoc.FicheParam)
                    {
                        url = UrlFicheParamTest + param;
                    }
                    else
                    {
                        url = RegimeGeneral
                              ? UrlRechercheRGTest + param
                              : UrlRechercheMSATest + param;
                    }
                }

                nomfic = GetNameXml(Repertoire);


                Uri myUri = MyUri(url);

                DsnWebClient myWebClient = new DsnWebClient(jeton);
                // The response is written with File.WriteAllText's default UTF-8 encoding, into a
                // new random XML name in Repertoire.
                File.WriteAllText(nomfic, myWebClient.DownloadString(myUri.AbsoluteUri));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return nomfic;
        }
        
        // Obtenir un objet "Uri" pour l'URL donnée.
        private Uri MyUri(string url)
        {
            // The flag is cleared on the shared http and https parsers, so the change applies to
            // every Uri built afterwards in the process. If reflection finds neither member, the
            // Uri is built unchanged.
            MethodInfo getSyntax = typeof(UriParser).GetMethod("GetSyntax", BindingFlags.Static | BindingFlags.NonPublic);
            FieldInfo flagsField = typeof(UriParser).GetField("m_Flags", BindingFlags.Instance | BindingFlags.NonPublic);
            if (getSyntax != null && flagsField != null)
            {
                foreach (string scheme in new[] { "http", "https" })
                {
                    UriParser parser = (UriParser)getSyntax.Invoke(null, new object[] { scheme });
                    if (parser != null)
                    {
                        int flagsValue = (int)flagsField.GetValue(parser);
                        if ((flagsValue & 0x1000000) != 0)
                            flagsField.SetValue(parser, flagsValue & ~0x1000000);
                    }
                }
            }
            return new Uri(url);
        }

        private string GetNameXml(string Repdest)
        {
            return GetNameFichier(Repdest, ".xml");
        }

        /// <summary>
        /// Loops until a random name with the given extension does not yet exist in Repdest. No
        /// file is created here.
        /// </summary>
        private string GetNameFichier(string Repdest, string extension)
        {
            // Random File Names.
            string sNomFic;
            do
            {
                sNomFic = Path.GetRandomFileName();                   //fic_4hja3k.sza
                sNomFic = Path.ChangeExtension(sNomFic, extension);   //'.xml' => fic_4hja3k.xml
                sNomFic = Path.Combine(Repdest, sNomFic);
            } while (File.Exists(sNomFic));                         //On vérifie qu'il n'existe pas encore dans le répertoire.

            return sNomFic;
        }

        private JetonNE Connect(string siret, string nom, string prenom, string pwd)
        {
            JetonNE jetonChaine = new JetonNE();

            try
            {
                HttpWebRequest connectWebRequest;
                Uri myUri;

                //definition du corps du messages en fonction du régime
                string reqstr = "";
                // The assembly version is sent in the User-Agent.
                String libProgApp = Assembly.GetAssembly(GetType()).GetName().Version.ToString();

                // The XML body is the same for both regimes; only the service code changes, with
                // separate codes for production and test. Each value is escaped so that special
                // characters cannot break the XML.
                if (RegimeGeneral)
                {
                    reqstr = "<identifiants><siret>" + SecurityElement.Escape(siret) + "</siret>";
                    reqstr = reqstr + "<nom>" + SecurityElement.Escape(nom) + "</nom>";
                    reqstr = reqstr + "<prenom>" + SecurityElement.Escape(prenom) + "</prenom>";
                    reqstr = reqstr + "<motdepasse>" + SecurityElement.Escape(pwd) + "</motdepasse>";
                    if (!ServeurDeTest) reqstr += "<service>25</service>";//Serveur de production
                    else reqstr += "<service>97</service>"; //Serveur de test
                }
                else
                {
                    reqstr = "<identifiants><siret>" + SecurityElement.Escape(siret) + "</siret>";
                    reqstr = reqstr + "<nom>" + SecurityElement.Escape(nom) + "</nom>";
                    reqstr = reqstr + "<prenom>" + SecurityElement.Escape(prenom) + "</prenom>";
                    reqstr = reqstr + "<motdepasse>" + SecurityElement.Escape(pwd) + "</motdepasse>";
                    if (!ServeurDeTest) reqstr += "<service>26</service>";
                    else reqstr += "<service>94</service>";
                }
                reqstr += "</identifiants>";
                byte[] req = Encoding.UTF8.GetBytes(reqstr);

                //definition de l'url en fonction du régime RG ou MSA
                if (!ServeurDeTest)
                    myUri = RegimeGeneral ? new Uri(UrlConnectRG) : new Uri(UrlConnectMSA);
                else
                    myUri = RegimeGeneral ? new Uri(UrlConnectRGTest) : new Uri(UrlConnectMSATest);

                connectWebRequest = WebRequest.Create(myUri) as HttpWebRequest;
                connectWebRequest.Method = "POST";
                connectWebRequest.ContentType = "application/xml;";
                connectWebRequest.UserAgent = "Client-DSN (BRIDATOApiDSN/" + libProgApp + "; Bridato-Groupe)";
                connectWebRequest.ContentLength = req.Length;
                connectWebRequest.PreAuthenticate = false;

                //Déclaration de la version de HTTP sécurisé utilisé
                if (Enum.IsDefined(typeof(SecurityProtocolType), 0xc00))
                {
                    Console.WriteLine("passage en TLS 1.2");
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                else Console.WriteLine("passage en TLS 1.0");

                //Paramétrage du proxy
                IWebProxy proxyInfo = WebRequest.GetSystemWebProxy();
                // The system proxy is applied only when it has credentials; otherwise the request
                // uses the default behaviour.
                if (proxyInfo.Credentials != null)
                {
                    Console.WriteLine("Proxy en place sur le poste client");
                    connectWebRequest.Proxy = proxyInfo;
                    connectWebRequest.Credentials = proxyInfo.Credentials;
                }
                // The request is sent as HTTP/1.0.
                connectWebRequest.ProtocolVersion = Version.Parse("1.0");

                using (Stream requestStream = connectWebRequest.GetRequestStream())
                {
                    requestStream.Write(req, 0, req.Length);    //On écrit la requête vers le flux "sortant".
                }

                //On crée la réponse obtenue au retour.
                HttpWebResponse _response = connectWebRequest.GetResponse() as HttpWebResponse;


                //L'heure d'expiration du jeton y est écrite.
                CultureInfo frFR = new CultureInfo("fr-FR", false);
                // The token expiry comes from the Expires header, read as GMT in RFC 1123 form. A
                // missing or differently formatted header throws.
                jetonChaine.DateExpiration = DateTime.ParseExact(_response.Headers["Expires"], "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'",
                       CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);

                //Lecture de la suite de la chaîne : étant donné qu'il ne s'agit pas d'un retour binaire,
                //On peut faire une chaîne de texte.
                using (HttpWebResponse httpResponse = connectWebRequest.GetResponse() as HttpWebResponse)
                {
                    // Get the response stream
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (StreamReader reader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            // The token is the whole response body read as text, and it is later
                            // sent as "DSNLogin jeton=...".
                            jetonChaine.Jeton = reader.ReadToEnd();
                            return jetonChaine;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                HttpWebResponse reponseErreur = ex.Response as HttpWebResponse;
                // Uses the HTTP status when there is a response, otherwise the WebException status
                // number. The message comes from the table when the code is found there.
                dicoErreurs.TryGetValue(reponseErreur != null ? (int)reponseErreur.StatusCode : (int)ex.Status, out string s);
                if (s == null) s = ex.Message;
                throw new Exception(s);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return jetonChaine;
        }

        private string GetRetourFromUrl(string chaineAuthorisation, string surl, string RepDest)
        {
            try
            {
                // The saved file keeps the URL's extension, under a new random name.
                string nomfic = GetNameFichier(RepDest, Path.GetExtension(surl));

                Uri myUri = MyUri(surl);
                DsnWebClient myWebClient = new DsnWebClient(chaineAuthorisation);

                //Windows français.
                File.WriteAllText(nomfic, myWebClient.DownloadString(myUri.AbsoluteUri), Encoding.GetEncoding(1252));

                return nomfic;
            }
            catch (Exception ex)        //* à l'appelant de gérer ce cas.
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renvoie le jeton du compte, en le renouvelant s'il est absent ou expire dans la minute.
        /// </summary>
        private string ObtenirJeton(CompteNE compte)
        {
            // The token is renewed when it is missing, or when less than one minute remains before
            // expiry. Example: expiry at 10:00:00 triggers renewal from 09:59:00.
            if (compte.JetonNE==null || DateTime.Compare(DateTime.Now, (compte.JetonNE.DateExpiration).AddMinutes(-1))>=0)
            {
                compte.JetonNE=Connect(compte.Siret,compte.Nom, compte.Prenom, compte.Mdp);
            }
            return compte.JetonNE.Jeton;
        }
    }

    /// <summary>
    /// WebClient that adds the token authorization and the gzip headers to every request it makes.
    /// </summary>
    public class DsnWebClient : System.Net.WebClient
    {
        readonly string _Jeton;

        /// <summary>
        /// Paramètre de décompression à modifier pour utiliser le web service (gzip)
        /// </summary>
        public System.Net.DecompressionMethods AutomaticDecompression =
            System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;

        /// <summary>
        /// Constructeur de classe
        /// </summary>
        public DsnWebClient(string jeton)
        {
            _Jeton = jeton;
        }

        /// <summary>
        /// Propriétés d'entête a modifier lors de la requête.
        /// </summary>
        protected override System.Net.WebRequest GetWebRequest(Uri address)
        {
            String libProgApp = System.Reflection.Assembly.GetAssembly(this.GetType()).GetName().Version.ToString();

            HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(address);

            request.AutomaticDecompression = System.Net.DecompressionMethods.GZip;

            // Le user-agent (navigateur) est "modifié"
            request.Headers.Add("UserAgent", "Client-DSN (BRIDATOApiDSN/" + libProgApp + "; Bridato-Groupe)");
            // Les paramètres d'en-tête de la requête DOWNLOAD.
            request.Headers.Add(System.Net.HttpRequestHeader.ContentEncoding, "gzip");
            // The server expects the "DSNLogin jeton=" scheme. An expired token is refused, which
            // is why callers clear JetonNE after an error.
            request.Headers.Add(System.Net.HttpRequestHeader.Authorization, "DSNLogin jeton=" + _Jeton);
            request.Headers.Add(System.Net.HttpRequestHeader.AcceptEncoding, "gzip");
            request.Headers.Add("ContentType", "application/xml;");

            return request;
        }
    }
}
