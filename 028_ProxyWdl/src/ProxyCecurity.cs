/*
 * Links a firm to a Cecurity account and archives GED documents through the Cecurity business
 * object over a client connection. Each public method clears errmsg and errmsgComplet and checks
 * its preconditions. It then reports failure through those fields and a false, null or empty
 * return rather than an exception. During a call, Cecurity error logs are appended to errmsg by
 * ecritLog. Documents are queued one at a time by ajouteDocumentCecurity in _documentsCecurity and
 * sent together by archiverDocuments, which empties the queue. Archived files are fetched back
 * either by document id or by Cecurity id.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.IO;

namespace ProxyWdl
{
    public class ProxyCecurity : ProxyBase
    {
        // BRIDATO
        private BRIDATOMetierCecurity _metierCecurity;

        // Cecurity
        private List<BRIDATOMetierCecurity.BRIDATODocCecurity> _documentsCecurity;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="psUser">Utilisateur MYSQL</param>
        /// <param name="psPass">Mot de passe MYSQL</param>
        /// <param name="psServeur">Serveur ou se trouve MYSQL</param>
        /// <param name="psBase">Base BRIDATO à laquelle se connecter</param>
        public ProxyCecurity(string psUser, string psPass, string psServeur, string psBase)
        {
            errDernierMessageErreur = "";

            // A failed Connect leaves _metierCecurity null; methods that test cnx.isConnecte then
            // stop with "aucune connexion".
            if (Connect(psUser, psPass, psServeur, psBase))
            {
                _metierCecurity = new BRIDATOMetierCecurity(cnx);
            }

            // Added after Connect so Cecurity errors logged during later calls are appended to
            // errmsg; removed in Quit.
            BRIDATOLog.callbackLog += ecritLog;
        }

        public string getDerniereErreur()
        {
            // Delegates to the business object, so without a connection it returns an empty
            // string; the connection error stays in errDernierMessageErreur.
            if (_metierCecurity != null)
            {
                return _metierCecurity.GetDerniereErreur();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reset at the start of every public method. In the account methods a caught exception's
        /// message is put in front of it; in the document methods it is replaced by a fixed text,
        /// and the exception message goes to errmsgComplet.
        /// </summary>
        public string errmsg = "";
        public string errmsgComplet = "";

        /// <summary>
        /// Supprime la fiche de comptes Cecurity dans BRIDATO 
        /// </summary>
        /// <param name="soccode">Code du cabinet</param>
        /// <returns>true si OK</returns>
        public bool supprimeCompteCecurity(string soccode)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return false;
                }

                BRIDATOMetierCabinet cabmet = new BRIDATOMetierCabinet(cnx);
                BRIDATOEnrSociete cab = cabmet.getCabinet(soccode);

                // A soccode that matches no firm is reported through errmsg, not thrown.
                if (cab == null)
                {
                    errmsg = "aucun cabinet n'a été trouvé avec le code société";
                    return false;
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                // Success means only that SupprimeLienCecurity returned without throwing.
                _metierCecurity.SupprimeLienCecurity(cab);

                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message + "\r\n" + errmsg;
                return false;
            }
        }

        /// <summary>
        /// Enregistre la fiche de comptes Cecurity dans BRIDATO 
        /// </summary>
        /// <param name="soccode">Code du cabinet</param>
        /// <returns>true si OK</returns>
        public bool enregistreCompteCecurity(string compte, string pass, string soccode)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                // The checks do not return one by one: each later failing check overwrites errmsg.
                // With no connection and an empty password, for example, the message is "un mot de
                // passe est obligatoire".
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                }

                if (string.IsNullOrEmpty(compte))
                {
                    errmsg = "un compte est obligatoire";
                }

                if (string.IsNullOrEmpty(pass))
                {
                    errmsg = "un mot de passe est obligatoire";
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return false;
                }

                BRIDATOMetierCabinet cabmet = new BRIDATOMetierCabinet(cnx);
                BRIDATOEnrSociete cab = cabmet.getCabinet(soccode);

                if (cab == null)
                {
                    errmsg = "aucun cabinet n'a été trouvé avec le code société";
                    return false;
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                _metierCecurity.EnregistreLienCecurity(compte, pass, cab);

                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message + "\r\n" + errmsg;
                return false;
            }
        }

        /// <summary>
        /// Vérifie que le compte Cecurity du cabinet est accessible
        /// </summary>
        /// <param name="soccode">Code du cabinet</param>
        /// <returns>true si compte accessible</returns>
        public bool isCompteCecurityAccessible(string soccode)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                    return false;
                }

                BRIDATOMetierCabinet cabmet = new BRIDATOMetierCabinet(cnx);
                BRIDATOEnrSociete cab = cabmet.getCabinet(soccode);

                if (cab == null)
                {
                    errmsg = "aucun cabinet n'a été trouvé avec le code société";
                    return false;
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                // Accessible means VerifieCompte returned without throwing; its failure text
                // reaches errmsg through the catch and ecritLog.
                _metierCecurity.VerifieCompte(cab);

                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message + errmsg;
                return false;
            }
        }

        /// <summary>
        /// Ajoute un document à la liste des documents à signer
        /// </summary>
        /// <param name="daaId">Identifiant du document</param>
        /// <returns>true si bien ajouté</returns>
        public bool ajouteDocumentCecurity(long daaId)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Aucune connexion";
                }

                // Checked together with the connection; as above, the last failing check decides
                // the message.
                if (cnx.adresseEnCours == null)
                {
                    errmsg = "Aucune adresse en cours";
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return false;
                }

                BRIDATOMetierGed ged = new BRIDATOMetierGed(cnx);
                BRIDATOEnrDoc_arbo_adr daa = ged.RecupererDocument(daaId, new BRIDATOGedFiltre());

                if (daa == null)
                {
                    errmsg = "Le daaid ne correspond à aucun document";
                    return false;
                }

                // Follows idVersionning links until it reaches a record whose idVersionning is 0,
                // and that record is the one queued. For example, 10 → 12 → 15 (0) queues 15.
                while (daa.idVersionning != 0)
                {
                    daa = ged.RecupererDocument(daa.idVersionning, new BRIDATOGedFiltre());
                }

                // A FileInfo whose file does not exist means the GED copy could not be retrieved,
                // and nothing is queued.
                FileInfo fdoc = ged.recupereDocument(daa, false, false, true);

                if (!fdoc.Exists)
                {
                    errmsg = "Impossible de récupérer le document dans la ged";
                    return false;
                }

                if (_documentsCecurity == null)
                {
                    _documentsCecurity = new List<BRIDATOMetierCecurity.BRIDATODocCecurity>();
                }

                // For example, sNom "bilan" and sType "pdf" give "bilan.pdf"; an empty type gives
                // just "bilan".
                string label = daa.oDocument.sNom + (string.IsNullOrEmpty(daa.oDocument.sType) ? "" : "." + daa.oDocument.sType);
                // The entry keeps idId and idArboged of the resolved record, which may differ from
                // daaId.
                _documentsCecurity.Add(new BRIDATOMetierCecurity.BRIDATODocCecurity(label, fdoc, daa.idId, daa.idArboged));
                return true;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'ajout d'un document à signer";
                errmsgComplet = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Archive tous les documents qui on été ajoutés avec la fonction AjouteDocument
        /// </summary>
        /// <returns>Retour de l'archivage des documents</returns>
        public BRIDATOMetierCecurity.BRIDATORetourArchiveDoc[] archiverDocuments()
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                }

                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return null;
                }

                // The queue is cleared only after ArchiveDocuments returns, so if it throws, the
                // documents stay queued for the next call.
                BRIDATOMetierCecurity.BRIDATORetourArchiveDoc[] retour = _metierCecurity.ArchiveDocuments(_documentsCecurity);
                _documentsCecurity.Clear();
                return retour;

            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'archivage du document";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Récupere le document par rapport à son daa
        /// </summary>
        /// <param name="daaid">Id du document</param>
        /// <param name="typeDoc">Type de téléchargement</param>
        /// <returns>Chemin du fichier</returns>
        public string recupereDocument(long daaid, int typeDoc)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                }

                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return "";
                }

                // Gestion des versions ...
                BRIDATOMetierGed ged = new BRIDATOMetierGed(cnx);
                BRIDATOEnrDoc_arbo_adr daa = ged.RecupererDocument(daaid, new BRIDATOGedFiltre());

                if (daa == null)
                {
                    errmsg = "le daaid ne correspond à aucun document";
                    return "";
                }

                while (daa.idVersionning != 0)
                {
                    daa = ged.RecupererDocument(daa.idVersionning, new BRIDATOGedFiltre());
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                // typeDoc is cast to TypeTelechargeDocument without a range check, so the caller
                // must pass one of that enum's values. The downloaded file's full path is
                // returned, and every failure returns "".
                FileInfo fdoc = _metierCecurity.RecupereUneArchive(daa, (BRIDATOMetierCecurity.TypeTelechargeDocument)typeDoc);
                return fdoc.FullName;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la visualisation du document";
                errmsgComplet = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Récupère une sauvegarde d'un document a partir du cecurityid
        /// </summary>
        /// <param name="cecurityID">identifiant de l'archive</param>
        /// <param name="typeDoc">Type d'archive</param>
        /// <returns>Chemin du document</returns>
        public string recupereDocument(string cecurityID, int typeDoc)
        {
            errmsg = "";
            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";
                }

                if (cnx.adresseEnCours == null)
                {
                    errmsg = "aucune adresse en cours";
                }

                if (string.IsNullOrEmpty(cecurityID))
                {
                    errmsg = "aucun identifiant cecurity";
                }

                if (!string.IsNullOrEmpty(errmsg))
                {
                    return "";
                }

                if (_metierCecurity == null)
                {
                    _metierCecurity = new BRIDATOMetierCecurity(cnx);
                }

                // Same as the id overload but starting from the Cecurity archive id, so there is
                // no GED lookup or version walk.
                FileInfo fdoc = _metierCecurity.RecupereUneArchive(cecurityID, (BRIDATOMetierCecurity.TypeTelechargeDocument)typeDoc);
                return fdoc.FullName;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la visualisation du document";
                errmsgComplet = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Only Cecurity-category errors with a non-empty message are appended, one per line.
        /// Library errors raised inside a call therefore end up in errmsg alongside the method's
        /// own message.
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.Cecurity)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    if (classe == BRIDATOEnumLogClasse.Erreur)
                    {
                        this.errmsg += message + "\r\n";
                    }
                }
            }
        }

        public override void Quit()
        {
            // Removing the handler before the base disconnect stops later logs from writing into
            // errmsg; base.Quit then disconnects and nulls cnx.
            BRIDATOLog.callbackLog -= ecritLog;
            base.Quit();
        }
    }
}
