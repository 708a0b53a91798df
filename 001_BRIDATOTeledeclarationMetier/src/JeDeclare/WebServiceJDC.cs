/*
 * Wraps three calls to the CommunicationV2Service SOAP client: listing available pieces over a
 * date range, downloading one piece, and depositing a DSN file. Each public method fills
 * Authentification and Identification through Reprise_Compte_Production, sends its request, and
 * copies the server's codeRetour into its own result object. Any code other than "00" is turned
 * into a French label through dicoErreurs. A successful download is saved by the shared
 * OutilsFichiers instance and, for signed notices, parsed with LectureXML.LireAvis. Every
 * exception inside the try blocks is caught and returned as code "99" with the message and the
 * method name, so callers read outcomes from the result object rather than catching exceptions.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Bridato.UtilsDivers;
using BRIDATO.Teledeclaration.Metier.com.jedeclare.www;
using BRIDATO.Teledeclaration.Metier.Metier;
using BRIDATO.Teledeclaration.Metier.Outils;
using BRIDATO.Teledeclaration.Metier.Outils.BRIDATODivers;

namespace BRIDATO.Teledeclaration.Metier.JeDeclare
{
    /// <summary>
    /// Classe qui assure les opérations de communication directes avec le webservice
    /// </summary>
    public class WebServiceJDC
    {
        //
        // Description des codes retour
        //
        /// <summary>
        /// Codes d'état des erreurs possibles renvoyés par la réponse de la part du JDC
        /// </summary>
        private static readonly KeyValuePair<string, string>
            NonAbonné           = new KeyValuePair<string, string>("01", "non abonné à la procédure"),
            PJManquant          = new KeyValuePair<string, string>("02", "pièce jointe manquante"),
            TypeCompressKO      = new KeyValuePair<string, string>("04", "type de compression non supporté"),
            ReqMalFormee        = new KeyValuePair<string, string>("05", "requête mal formée"),
            NotAuthentifie      = new KeyValuePair<string, string>("06", "pas authentifié"),

            DocNonDisponible    = new KeyValuePair<string, string>("07", "document non disponible"),
            NoPasDansCompte     = new KeyValuePair<string, string>("08", "le numéro n'appartient pas au compte"),
            TypePJIncorrect     = new KeyValuePair<string, string>("10", "type de pièce jointe incorrect"),
            TeleProcIncorrect   = new KeyValuePair<string, string>("11", "télé procédure incorrecte"),

            PbTech              = new KeyValuePair<string, string>("99", "problème technique");

        /// <summary>
        /// Lookup from server return code to label, built from all ten pairs above. Codes missing
        /// from it, such as "03" or "09", are not errors here: callers build "03 : problème non
        /// recensé" from ErrNonRecensee instead.
        /// </summary>
        private static readonly Dictionary<string, string> dicoErreurs = new Dictionary<string, string>
        {
            { NonAbonné.Key,        NonAbonné.Value},
            { PJManquant.Key,       PJManquant.Value},
            { TypeCompressKO.Key,   TypeCompressKO.Value},
            { ReqMalFormee.Key,     ReqMalFormee.Value},
            { NotAuthentifie.Key,   NotAuthentifie.Value},
            { TypePJIncorrect.Key,  TypePJIncorrect.Value},
            { TeleProcIncorrect.Key, TeleProcIncorrect.Value},
            { PbTech.Key,           PbTech.Value},
            { DocNonDisponible.Key, DocNonDisponible.Value},
            { NoPasDansCompte.Key,  NoPasDansCompte.Value}
        };
        //
        // Valeurs des propriétés 
        //
        private class TypeListe
        {
            /// <summary>
            /// Values sent as typeDeListe. Only ACS_ARS, Tous and QueLesRCP are used by
            /// RechercheParPlage; the other constants are not referenced in this class.
            /// </summary>
            public const string
                QueLesADS = "00",
                QueLesACS = "01",
                QueLesARS = "02",
                QueLesRCP = "03",
                ACS_ARS_RCP = "97",
                ACS_ARS = "98",
                Tous = "99";
        }

        /// <summary>
        /// Piece type codes compared against the TypePiece string in DemandePiece; only ACS and ARS
        /// drive a branch there.
        /// </summary>
        private class TypeDePiece
        {
            public const string
                ADS = "00",
                ACS = "01",
                ARS = "02",
                RCP = "03",
                RCPEML = "04";
        }
        /// <summary>
        /// CodeRetourKO is the same "99" as the server's PbTech code, and this class also uses it
        /// for local failures such as exceptions or unsaved attachments. A caller cannot tell the
        /// two apart from Coderetour alone and must read Intituleretour.
        /// </summary>
        private const string
            Editeur = "BRIDATO-GROUPE",
            Logiciel = "BridatoPaie",
            ErrNonRecensee = " : problème non recensé",
            CodeRetourOK = "00",
            CodeRetourKO = "99",
            TypeProcDSN = "DSN",
            FichierDeposeCorrect = "fichier déposé correctement",
            FichierDeposeRetourIllisible = "Fichier déposé, mais retour illisible.",
            PieceJointeIllisible = "La pièce jointe n'est pas lisible.",
            TypeProcTauxPAS = "TAUX_DSN",
            TypeProcFicheParam = "FICHE_PARAMETRAGE",
            StatutPiecesNonRecuperees = "00",
            StatutPiecesToutes = "01",
            PieceJointeNonRecupere = "La pièce jointe n'a pu être récupérée.";
        
        /// <summary>
        /// Service qui permet de recenser les invareints des fichiers DSN de la période demandée
        /// </summary>
        /// <param name="compte">Paramètres de compte pour l'identification auprès du webservice</param>
        /// <param name="DateD">Date de début</param>
        /// <param name="DateF">Date de fin de la période</param>
        /// <param name="QueLesNonRecuperees">Si False, tous les fichiers seront recensés, et pas seulement ceux qui n'ont pas été récupérés</param>
        public ReponseListeJDC RechercheParPlage(CompteJDC compte, DateTime DateD, DateTime DateF, TypeDoc TypeDocument, bool QueLesNonRecuperees, bool AvecLesADS = false)
        {
            // Created before the try so that the catch block can still fill and return it.
            var resultat = new ReponseListeJDC();
            try
            {
                // Pour modifier les propriétés de la requête telles que schéma, classe etc.
                // dans wsdl.exe (wsdl.exe /pc /N:JeDeclareScdc.JeDeclare https://jedeclare.com/scripts/cgi/communicationv2.dll?wsdl)
                var communicationService = new CommunicationV2Service();
                var listeRequest = new ListeDisponibiliteV2Request();
                var authentification = new Authentification();
                var identification = new Identification();
                var requete = new RequeteListe();
                // Must run before the request is assembled, because both objects are attached to
                // listeRequest further down.
                Reprise_Compte_Production(compte, authentification, identification);
                requete.dateDebut = DateD.ToString("dd/MM/yyyy");
                requete.dateFin = DateF.ToString("dd/MM/yyyy");

                // "00" asks only for pieces not yet retrieved, "01" for all of them, so
                // QueLesNonRecuperees = false widens the list.
                requete.statutPiece = QueLesNonRecuperees ? StatutPiecesNonRecuperees : StatutPiecesToutes;
                // TypeDoc.DSN is the only case that uses AvecLesADS. TauxPAS and every other
                // value, including FicheParam, ask for RCP pieces only, under different procedure
                // names.
                switch (TypeDocument)
                {
                    case TypeDoc.DSN:
                        {
                            // Without AvecLesADS the list code is "98" (ACS and ARS); with it the
                            // code is "99", which adds the deposit notices.
                            requete.typeProcedure = TypeProcDSN;
                            // Type 98 : afin de n'avoir que les ACS et ARS, et donc pas les ADS
                            requete.typeDeListe = AvecLesADS ? TypeListe.Tous : TypeListe.ACS_ARS;
                            break;
                        }
                    case TypeDoc.TauxPAS:
                        {
                            requete.typeProcedure = TypeProcTauxPAS;
                            requete.typeDeListe = TypeListe.QueLesRCP;
                            break;
                        }
                    default:
                        {
                            requete.typeProcedure = TypeProcFicheParam;
                            requete.typeDeListe = TypeListe.QueLesRCP;
                            break;
                        }
                }

                listeRequest.Authentification = authentification;
                listeRequest.Identification = identification;
                listeRequest.RequeteListe = requete;

                var listeResponse = communicationService.ListeDisponibiliteV2(listeRequest);
                resultat.Coderetour = listeResponse.codeRetour;
                // A failure code returns at once with an empty liste, so callers must check
                // Coderetour before reading the list.
                if (listeResponse.codeRetour != CodeRetourOK)
                {
                    string intitule;
                    dicoErreurs.TryGetValue(listeResponse.codeRetour, out intitule);
                    // TryGetValue leaves intitule null for an unknown code, which triggers the
                    // fallback. For example, "03" gives "03 : problème non recensé".
                    resultat.Intituleretour = intitule ?? (listeResponse.codeRetour + ErrNonRecensee);
                    return resultat;
                }

                // A null liste in an "00" response would throw here, and the catch below would
                // report it as "99".
                foreach (InfoListeV2 info in listeResponse.liste)
                {
                    resultat.liste.Add(info);
                }
                return resultat;
            }
            catch (Exception e)
            {
                resultat.Coderetour = CodeRetourKO;
                // The method name is appended after a line break so the message shows which
                // web-service call failed.
                resultat.Intituleretour = (e.Message + "\r\nRechercheParPlage");
                return resultat;
            }
        }


        /// <summary>
        /// Les Fichiers ADS (Accusé de Dépôt DSN) sont téléchargeables dès le dépot effectué. Les suivants (Accusé de Conformité DSN, et Accusé de Récéption DSN) 
        /// sont en attente de traitement (à la fois des tpesa, pôle-emploi, ircem etc), et de fait, ces derniers nécéssitent plusieures heures pour être disponible.
        /// </summary>
        /// <param name="compte"></param>
        /// <param name="Numero"></param>
        /// <param name="TypePiece"></param>
        /// <param name="RepDest"></param>
        public ReponseDemandeJDC DemandePiece(CompteJDC compte, string Numero, string TypePiece, string RepDest, TypeDoc typeDocument)
        {
            // As in RechercheParPlage, the result is created outside the try so every path,
            // including the catch, returns it.
            var resultat = new ReponseDemandeJDC();

            try
            {
                var communicationService = new com.jedeclare.www.CommunicationV2Service();
                var demandeRequest = new com.jedeclare.www.DemandeAccuseRequest();

                var identification = new com.jedeclare.www.Identification();
                var authentification = new com.jedeclare.www.Authentification();
                var requete = new com.jedeclare.www.RequeteDemandePiece();
                var demandeResponse = new com.jedeclare.www.DemandeAccuseResponse();
                // Fills the credentials and editor identity on the two objects before they are
                // attached to demandeRequest.
                Reprise_Compte_Production(compte, authentification, identification);
                requete.numero = Numero;
                requete.typePiece = TypePiece;
                requete.mimeTypeReponse = "autre";
                demandeRequest.Authentification = authentification;
                demandeRequest.Identification = identification;
                demandeRequest.RequeteDemandePiece = requete;
                demandeResponse = communicationService.DemandeAccuse(demandeRequest);
                resultat.Coderetour = demandeResponse.codeRetour;
                // The error mapping is identical to RechercheParPlage: a known label, or the raw
                // code plus ErrNonRecensee.
                if (demandeResponse.codeRetour != CodeRetourOK)
                {
                    string intitule;
                    dicoErreurs.TryGetValue(demandeResponse.codeRetour, out intitule);
                    resultat.Intituleretour = intitule ?? (demandeResponse.codeRetour + ErrNonRecensee);
                    return resultat;
                }
                string FichierTelecharge = "";
                string fichierpdf = "";

                // FicheParam and TauxPAS responses go through EnregPieceJointeMultiple, which also
                // returns a PDF path through fichierpdf. No XML notice is parsed on this path.
                if (typeDocument.In(TypeDoc.FicheParam, TypeDoc.TauxPAS))
                {
                    FichierTelecharge = oOutils.EnregPieceJointeMultiple(demandeResponse.pieceJointe, RepDest, out fichierpdf);
                    if (!string.IsNullOrEmpty(FichierTelecharge))
                    {
                        resultat.Fichier = FichierTelecharge;
                        resultat.fichierPDF = fichierpdf;
                    }
                    else
                    {
                        // The server answered "00" but nothing was saved, so the success code is
                        // overwritten with "99".
                        resultat.Coderetour = CodeRetourKO;
                        resultat.Intituleretour = PieceJointeNonRecupere;
                    }
                }
                else
                {
                    avisConformiteSigne avisconf; avisReceptionSigne avisrecep;
                    // Passes 1 for ACS and 2 for every other TypePiece value, so ARS, ADS and RCP
                    // all get the same argument.
                    FichierTelecharge = oOutils.EnregPieceJointe(TypePiece == TypeDePiece.ACS ? 1 : 2, demandeResponse.pieceJointe, RepDest);
                    if (!string.IsNullOrEmpty(FichierTelecharge))
                    {
                        resultat.Fichier = FichierTelecharge;

                        // Only ACS and ARS are deserialized. Any other TypePiece keeps the saved
                        // Fichier and the "00" code, but both notice properties stay unset.
                        switch (TypePiece)
                        {
                            case TypeDePiece.ACS:
                                {
                                    avisconf = LectureXML.LireAvis<avisConformiteSigne>(FichierTelecharge);
                                    resultat.AvisConformiteSigne = avisconf;
                                    break;
                                }
                            case TypeDePiece.ARS:
                                {
                                    avisrecep = LectureXML.LireAvis<avisReceptionSigne>(FichierTelecharge);
                                    resultat.AvisReceptionSigne = avisrecep;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        resultat.Coderetour = CodeRetourKO;
                        resultat.Intituleretour = PieceJointeNonRecupere;
                    }
                }
                return resultat;
            }
            catch (Exception e)
            {
                resultat.Coderetour = CodeRetourKO;
                resultat.Intituleretour = (e.Message + "\r\nDemandePiece");
                return resultat;
            }
        }

        public ReponseDepotJDC DeposeDSN(CompteJDC compte, PieceJointeJDC piecejointe, string repertoire)
        {
            // Created before the try, so an exception from this constructor reaches the caller
            // instead of becoming a "99" result.
            var depotService = new BRIDATO.Teledeclaration.Metier.com.jedeclare.www.CommunicationV2Service();
            var resultat = new ReponseDepotJDC();

            try
            {
                var depotRequest = new BRIDATO.Teledeclaration.Metier.com.jedeclare.www.DeposeInterchangeRequest();
                var depot = new BRIDATO.Teledeclaration.Metier.com.jedeclare.www.Depot();
                var authentification = new BRIDATO.Teledeclaration.Metier.com.jedeclare.www.Authentification();
                var identification = new BRIDATO.Teledeclaration.Metier.com.jedeclare.www.Identification();
                Reprise_Compte_Production(compte, authentification, identification);
                // The default subject appends DateTime.Today with its default culture-dependent
                // ToString, which includes a midnight time part.
                depot.sujet = string.IsNullOrEmpty(piecejointe.Sujet) ? "Dépôt DSN du " + DateTime.Today : piecejointe.Sujet;
                depot.typeProcedure = TypeProcDSN;
                // An empty or null result means the file could not be converted. The out text pb
                // is appended to PieceJointeIllisible, and no request is sent.
                string pJointe = oOutils.Fichier_Chaine64(piecejointe.fichier, out var pb);
                if (string.IsNullOrEmpty(pJointe))
                {
                    resultat.Coderetour = CodeRetourKO;
                    resultat.Intituleretour = PieceJointeIllisible + " " + pb;
                    return resultat;
                }

                depot.pieceJointe = pJointe;
                // The content is sent as base64 text with a fixed "text/plain" content type.
                depot.contentType = "text/plain";
                depotRequest.Authentification = authentification;
                depotRequest.Identification = identification;
                depotRequest.Depot = depot;
                var depotResponse = new BRIDATO.Teledeclaration.Metier.com.jedeclare.www.DeposeInterchangeResponse();
                depotResponse = depotService.DeposeInterchange(depotRequest);
                resultat.Coderetour = depotResponse.codeRetour;
                if (depotResponse.codeRetour != CodeRetourOK)
                {
                    // Known codes get their label; any other code gets the code followed by
                    // ErrNonRecensee.
                    dicoErreurs.TryGetValue(depotResponse.codeRetour, out var intitule);
                    resultat.Intituleretour = intitule ?? (depotResponse.codeRetour + ErrNonRecensee);
                    return resultat;
                }
                else
                {
                    string FichierTelecharge = "";
                    avisDepotSigne adsdepot;
                    // Passes 0 here, where DemandePiece passes 1 or 2, and the returned path is
                    // then read as an avisDepotSigne.
                    FichierTelecharge = oOutils.EnregPieceJointe(0, depotResponse.pieceJointe, repertoire);
                    if (!string.IsNullOrEmpty(FichierTelecharge))
                    {
                        adsdepot = LectureXML.LireAvis<avisDepotSigne>(FichierTelecharge);

                        resultat.AvisDepotSigne = adsdepot;
                        resultat.Fichier = FichierTelecharge;
                        // numeroADS is copied only on this path, so it stays unset whenever the
                        // saved notice is missing.
                        resultat.NumeroADS = depotResponse.numeroADS;
                        resultat.Intituleretour = FichierDeposeCorrect;
                    }
                    else
                    {
                        // The deposit itself was accepted with "00", yet the result reports "99".
                        // A "99" from this method therefore does not prove the file was not
                        // deposited.
                        resultat.Coderetour = CodeRetourKO;
                        resultat.Intituleretour = FichierDeposeRetourIllisible;
                    }
                    return resultat;
                }
            }
            catch (Exception e)
            {
                resultat.Coderetour = CodeRetourKO;
                resultat.Intituleretour = (e.Message + "\r\nDeposeDSN");
                return resultat;
            }
        }

        /// <summary>
        /// Renseigne l'authentification du compte et l'identification de l'éditeur et du logiciel pour la communication avec le webservice
        /// </summary>
        /// <param name="compte"></param>
        /// <param name="authentification"></param>
        /// <param name="identification"></param>
        private void Reprise_Compte_Production(Compte compte, Authentification authentification, Identification identification)
        {
            // Copies the account login and password into the SOAP authentication block. The editor
            // and software names are fixed constants.
            authentification.nom = compte.Identifiant;
            authentification.motDePasse = compte.Mdp;
            identification.editeur = Editeur;
            identification.logiciel = Logiciel;
            identification.version = Assembly.GetExecutingAssembly().FullName.Split(new char[] {','})[1].Replace("Version=", "").Trim();
        }

        // Instances des classes utilies au traitement des fichiers
        private readonly OutilsFichiers oOutils = new OutilsFichiers();

    }
}
