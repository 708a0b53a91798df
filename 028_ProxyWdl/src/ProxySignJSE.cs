/*
 * Drives remote signature collection and sealing through BRIDATOMetierJSE, using the database
 * connection opened in the constructor. Documents are queued in jseFiles, either from the document
 * store by id or from local paths, and each must first pass size and PDF checks. Signers
 * accumulate in signataires and the stamp position in positionTampon. signeDocuments and
 * scelleDocuments hand these to the metier object without clearing them. Each public call with
 * error handling clears errmsg first, and the static log callback appends API messages to it until
 * Quit detaches that callback.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;

namespace ProxyWdl
{
    public class ProxySignJSE : ProxyBase
    {
        public string errmsg = "";
        public string errmsgComplet = "";

        /// <summary>
        /// Built in the constructor only when Connect succeeds. Most methods create it on demand
        /// from cnx while it is still null.
        /// </summary>
        BRIDATOMetierJSE metierJSE = null;
        /// <summary>
        /// Filled by both ajouteDocument overloads. Only videDocument empties it, so files stay
        /// queued across signing and sealing calls.
        /// </summary>
        List<BRIDATOFileJSE> jseFiles = null;
        /// <summary>
        /// Duplicate detection is keyed on email. This class never clears the list.
        /// </summary>
        List<ZalraLinataireJSE> signataires = null;
        /// <summary>
        /// Null until definiPositionTampon runs or a signing or sealing call stores its default
        /// here. Once set, the value persists for all later calls.
        /// </summary>
        BRIDATOPositionTamponJSE positionTampon = null;

		public ProxySignJSE(string psUser, string psPass, string psServeur, string psBase)
        {
            raz();

            // Connect and cnx are inherited from ProxyBase. When Connect fails, metierJSE stays
            // null and is created later from cnx.
            if (Connect(psUser, psPass, psServeur, psBase, false))
            {
                this.metierJSE = new BRIDATOMetierJSE(this.cnx);
            }

            // Subscribes to the static log event; Quit unsubscribes, so an instance adds API
            // messages to its own errmsg only until then.
            BRIDATOLog.callbackLog += new BRIDATOLog.ecritLog(ecritLog);
        }

        public Boolean isDocumentsTailleTotaleConformes()
        {
            raz();
            try
            {
                // An empty queue is turned into an exception, so it shares the false return and
                // the message of a failed check.
                if (this.jseFiles == null || this.jseFiles.Count < 1)
                    throw new Exception("Aucun fichier.");

                // Only the File objects are checked, all together. With a non-empty queue, an
                // exception from this check is the only way the method returns false.
                BRIDATOMetierJSE.IsDocumentsTailleTotaleConformes(this.jseFiles.Select (x => x.Fichier).ToArray());

                return true;
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors du test de conformité de la taille totale des documents a traiter";
                this.errmsgComplet = x.Message;
                return false;
            }
        }

        /// << Recupere la liste des cabinets
        public BRIDATOCabinetJSE[] recupereListeCabinet()
        {
            raz();
            try
            {
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                if (this.cnx.collabEnCours == null)
                {
                    this.errmsg = "Aucun collaborateur en cours";
                }

                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }

                // Lists cabinets for the connection's current collaborator. On exception it
                // returns null with errmsg set.
                return this.metierJSE.GetListeCabinet(this.cnx.collabEnCours);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la récupération de la liste des cabinets";
                this.errmsgComplet = x.Message;
                return null;
            }
        }

		public Boolean verifieAuthentification(string officeId)
        {
            raz();
            try
            {
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                // Both checks run before the decision. When both fail, the later message wins, so
                // errmsg reads "Aucun collaborateur en cours".
                if (this.cnx.collabEnCours == null)
                {
                    this.errmsg = "Aucun collaborateur en cours";
                }

                // Any text in errmsg stops the call here, including API log lines that ecritLog
                // may have appended since raz.
                if (!String.IsNullOrEmpty(this.errmsg))
                {
                    return false;
                }

                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }

                return this.metierJSE.IsAuthApi(officeId, false);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la vérification de l'authentification";
                this.errmsgComplet = x.Message;
                return false;
            }
        }

        public string recupereUrlAuthentification()
        {
            raz();
            try
            {
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                if (this.cnx.collabEnCours == null)
                {
                    this.errmsg = "Aucun collaborateur en cours";
                }

                if (!String.IsNullOrEmpty(this.errmsg))
                {
                    // An empty string, not null, signals a failed precondition, matching the catch
                    // branch.
                    return "";
                }

                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }

                // url de récupération du token
                return this.metierJSE.AuthApiJse().AbsoluteUri;
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la récupération de l'url de génération des tokens";
                this.errmsgComplet = x.Message;
                return string.Empty;
            }
        }


        public void definiPositionTampon(int page, int position)
        {
            raz();
            try
            {
                if (this.positionTampon == null)
                {
                    // The int is cast straight to BRIDATOEnumPositionJSE. C# does no range check
                    // on such a cast, so an undefined number is stored as it is.
                    this.positionTampon = new BRIDATOPositionTamponJSE(page, (BRIDATOEnumPositionJSE)position);
                }
                else
                {
                    // An existing position is updated in place rather than replaced.
                    this.positionTampon.page = page;
                    this.positionTampon.position = (BRIDATOEnumPositionJSE)position;
                }
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la definition des paramètres de signature visuel";
                this.errmsgComplet = x.Message;
            }
        }

        /// <summary>
        /// Empties the file queue without calling raz, so the previous errmsg survives. Signers and
        /// stamp position are kept.
        /// </summary>
        public void videDocument()
        {
            if (this.jseFiles != null)
                this.jseFiles.Clear();
        }

        public Boolean ajouteDocument(long daaId)
        {
            raz();
            try
            {
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                if (this.cnx.adresseEnCours == null)
                {
                    this.errmsg = "Aucune adresse en cours";
                }

                if (!String.IsNullOrEmpty(this.errmsg))
                {
                    return false;
                }

                BRIDATOMetierGed ged = new BRIDATOMetierGed(this.cnx);

				BRIDATOEnrDoc_arbo_adr enr;		
                // Recupération du dossier demandé
				enr = ged.RecupererDocument(daaId, new BRIDATOGedFiltre());
				
				if(enr == null)
                {
                    this.errmsg = "Le daaid ne correspond à aucun document";
					return false;
				}
				
				// Follows idVersionning links until a record has 0, so the document queued is the
				// last one in that chain. If a link resolves to null, the next access throws and
				// the outer catch reports it.
				while(enr.idVersionning != 0)
				{
					enr = ged.RecupererDocument(enr.idVersionning, new BRIDATOGedFiltre());
				}

                FileInfo destination = ged.recupereDocument(enr, false, false, true);

                // A missing local copy is reported with the document's name and type rather than
                // its path.
                if (!destination.Exists)
                {
                    errmsg = "Impossible de récupérer le document dans la ged : " + enr.oDocument.sNom + "." + enr.oDocument.sType;
                    return false;
                }


                // 10485760 is 10 × 1024 × 1024 bytes. The test uses >=, so a file of exactly that
                // size is rejected.
                if (destination.Length >= 10485760)
                {
                    errmsg = "Le document dépasse la taille autorisée de 10Mo : " + enr.oDocument.sNom + "." + enr.oDocument.sType;
                    return false;
                }


                // ToUpper makes the comparison case-insensitive, so .pdf and .Pdf both pass.
                if (destination.Extension.ToUpper() != ".PDF")
                {
                    errmsg = "Le document n'est pas au format PDF : " + enr.oDocument.sNom + "." + enr.oDocument.sType;
                    return false;
                }

                try
                {
                    // Size and extension were checked on the fetched file; the FileInfo returned
                    // here replaces it and is what gets queued. x.ToString() below puts the whole
                    // exception, stack trace included, into errmsg.
                    destination = BRIDATOMetierJSE.VerifieReparePDF(destination);
                }
                catch (Exception x)
                {
                    errmsg = x.ToString() + " : " + enr.oDocument.sNom + "." + enr.oDocument.sType;
                    return false;
                }


                if (this.jseFiles == null)
                {
                    this.jseFiles = new List<BRIDATOFileJSE>();
                }

                // Entries from the document store carry the record's idId instead of a destination
                // path.
                this.jseFiles.Add(new BRIDATOFileJSE(destination, enr.oDocument.sNom, enr.idId));
                return true;

            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de l'ajout d'un document à signer";
                this.errmsgComplet = x.Message;
                return false;
            }
        }

        public Boolean ajouteDocument(string fileSource, string fileDestination, string nomOriginal)
        {
            raz();
            try
            {
                FileInfo file = new FileInfo(fileSource);

                if (!file.Exists)
                {
                    errmsg = "Erreur lors de la définition des paramètres de signature le fichier source n'existe pas";
                    return false;
                }

                if (String.IsNullOrEmpty(fileDestination))
                {
                    errmsg = "Erreur lors de la définition des paramètres de signature le fichier destination n'est pas défini";
                    return false;
                }

                // Same 10485760-byte limit as the daaId overload. Unlike that overload, no
                // extension test runs before VerifieReparePDF.
                if (file.Length >= 10485760)
                {
                    errmsg = "Le document a une taille égale ou supérieur à 10Mo : " + fileSource;
                    return false;
                }

                // comme le nom et extension peuvent changer lors de la verif et dl, on mémorise le nom pour le message d'erreur
                string filesource = file.FullName;
                try
                {
                    file = BRIDATOMetierJSE.VerifieReparePDF(file);
                }
                catch (Exception x)
                {
                    errmsg = x.ToString() + " : " + filesource;
                    return false;
                }
                
                if (this.jseFiles == null)
                {
                    this.jseFiles = new List<BRIDATOFileJSE>();
                }

                // nomOriginal is stored as the document's name and fileDestination becomes the
                // output FileInfo; the destination path does not have to exist.
                this.jseFiles.Add(new BRIDATOFileJSE(file, nomOriginal, new FileInfo(fileDestination)));

                return true;

            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de l'ajout d'un document à sceller";
                this.errmsgComplet = x.Message;
                return false;
            }
        }

        public Boolean ajouteSignataire(string prenom, string nom, string email, string mobile)
        {
            raz();
            try
            {
                // All four fields are checked before returning. When several are empty, errmsg
                // names only the last one; for example, missing nom and mobile gives "Le mobile
                // n'est pas défini".
                if (String.IsNullOrEmpty(prenom))
                {
                    this.errmsg = "Le prénom n'est pas défini";
                }

                if (String.IsNullOrEmpty(nom))
                {
                    this.errmsg = "Le nom n'est pas défini";
                }

                if (String.IsNullOrEmpty(email))
                {
                    this.errmsg = "L'email n'est pas défini";
                }

                if (String.IsNullOrEmpty(mobile))
                {
                    this.errmsg = "Le mobile n'est pas défini";
                }

                if (!String.IsNullOrEmpty(this.errmsg))
                    return false;


                if (this.signataires == null)
                {
                    this.signataires = new List<ZalraLinataireJSE>();
                }
                else if (this.signataires.Where(T => T.email == email).FirstOrDefault() != null)
                {
                    this.errmsg = "Le signataire a déjà été ajouté";
                    return false;
                }

                this.signataires.Add(new ZalraLinataireJSE(prenom, nom, email, mobile));

                return true;
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de l'ajout d'un signataire";
                this.errmsgComplet = x.Message;
                return false;
            }
        }

        public BRIDATORetourSignature[] signeDocuments(Boolean brouillon, string reference)
        {
            raz();
            try
            {
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                if (this.cnx.collabEnCours == null)
                {
                    this.errmsg = "Aucun collaborateur en cours";
                }

                if (this.jseFiles == null || this.jseFiles.Count < 1)
                {
                    // Set whenever the queue is null or empty, whatever the reason documents were
                    // not added.
                    this.errmsg = "Impossible d'effectuer la collecte de signature, le document sélectionné n'est pas conforme au format PDF.";
                }

                if (this.signataires == null || this.signataires.Count < 1)
                {
                    this.errmsg = "Aucun signataire n'est défini";
                }

                // As in the other entry points, the last failing check sets the message, and any
                // text in errmsg, log lines included, aborts the call.
                if (!String.IsNullOrEmpty(this.errmsg))
                {
                    return null;
                }

                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }

                if (this.positionTampon == null)
                {
                    // The default is stored in the field, so a later scelleDocuments on the same
                    // instance reuses page -1 instead of its own page 1 default.
                    this.positionTampon = new BRIDATOPositionTamponJSE(-1, BRIDATOEnumPositionJSE.BAS_DROITE);
                }

                // The lists are passed as array copies and stay queued afterwards. A null return
                // from this method means a failed precondition or an exception.
                return this.metierJSE.SigneDocuments(this.jseFiles.ToArray(), this.signataires.ToArray(), this.positionTampon, brouillon, reference);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la signature des documents";
                this.errmsgComplet = x.Message;
                return null;
            }
        }

        public int miseAJourTransactionAttente()
        {
            // Delegates with -1 as the daaId argument.
            return miseAJourTransactionAttente(-1);
        }

        public int miseAJourTransactionAttente(long daaId)
        {
            raz();
            try
            {
                // dans notre cas on connait forcément le cabinet et l'association donc pas de JSE_Transaction.psOfficeID et oId 
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                if (this.cnx.collabEnCours == null)
                {
                    this.errmsg = "Aucun collaborateur en cours";
                }


                if (!String.IsNullOrEmpty(this.errmsg))
                {
                    // -1 signals failure both here and in the catch; errmsg tells which case
                    // occurred.
                    return -1;
                }
                
                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }
                return this.metierJSE.MiseAJourTransactionAttente(daaId);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la mise à jour des status";
                this.errmsgComplet = x.Message;
                return -1;
            }
        }

        /// <summary>
        /// Sealing needs queued documents but no signers, and it never reads signataires.
        /// </summary>
        public BRIDATORetourSignature[] scelleDocuments(Boolean brouillon, string reference)
        {
            raz();
            try
            {
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                if (this.cnx.collabEnCours == null)
                {
                    this.errmsg = "Aucun collaborateur en cours";
                }

                if (this.jseFiles == null || this.jseFiles.Count() < 1)
                {
                    this.errmsg = "Impossible d'effectuer le scellement, le document sélectionné n'est pas conforme au format PDF.";
                }

                if (!String.IsNullOrEmpty(this.errmsg))
                {
                    return null;
                }

                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }

                if (this.positionTampon == null)
                {
                    // A page 1 default, stored so that later signeDocuments calls reuse it instead
                    // of page -1.
                    this.positionTampon = new BRIDATOPositionTamponJSE(1, BRIDATOEnumPositionJSE.BAS_DROITE);
                }

                return this.metierJSE.ScelleDocuments(this.jseFiles.ToArray(), this.positionTampon, brouillon, reference);
                
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors du scellement des documents";
                this.errmsgComplet = x.Message;
                return null;
            }
        }

        /// <summary>
        /// Unlike the other token and signing calls, this one does not check the connection or
        /// collaborator before creating the metier object.
        /// </summary>
        public Boolean reinitialiseTokens()
        {
            raz();
            try
            {
                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }

                this.metierJSE.ReinitialiseTokens();
                return true;
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la réinitialisation des tokens";
                this.errmsgComplet = x.Message;
                return false;
            }
        }

        public Boolean supprimeTokens(string officeId)
        {
            raz();
            try
            {
                if (!this.cnx.isConnecte())
                {
                    this.errmsg = "Aucune connexion";
                }

                if (this.cnx.collabEnCours == null)
                {
                    this.errmsg = "Aucun collaborateur en cours";
                }

                if (!String.IsNullOrEmpty(this.errmsg))
                {
                    return false;
                }

                if (this.metierJSE == null)
                {
                    this.metierJSE = new BRIDATOMetierJSE(this.cnx);
                }

                // Returns the metier result unchanged; failed preconditions and exceptions return
                // false.
                return this.metierJSE.SupprimeTokens(officeId);
            }
            catch (Exception x)
            {
                this.errmsg = "Erreur lors de la suppression des tokens";
                this.errmsgComplet = x.Message;
                return false;
            }
        }

        private void raz()
        {
            this.errmsg = "";
            this.errmsgComplet = "";
        }

        /// <summary>
        /// Handler for the static log event. Only non-empty messages with metier DIACLIENT and
        /// classe API are kept, each followed by CRLF. Because the event is static, matching
        /// messages from any source in the process land here while subscribed, not only those
        /// raised by this instance's calls.
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.DIACLIENT && !String.IsNullOrEmpty(message) && classe == BRIDATOEnumLogClasse.API)
            {
                this.errmsg += message + "\r\n";
            }
        }

        public override void Quit()
        {
            // A new delegate over the same instance and method compares equal to the one added in
            // the constructor, so this removes that subscription. Without it, the static event
            // keeps this instance reachable and still writing to errmsg.
            BRIDATOLog.callbackLog -= new BRIDATOLog.ecritLog(ecritLog);
            base.Quit();
        }
    }

}
