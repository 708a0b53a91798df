/*
 * Exposes DiaClient accounting lookups as flat results, returning null on failure and leaving the
 * reason in public error fields. The constructor connects through the base class and, on success,
 * subscribes ecritLog to the shared BRIDATOLog callback. Each query method clears errmsg and
 * errmsgComplet, checks the connection, then parses the environment code as an integer and checks
 * any other codes. It then logs the call, builds a fresh BRIDATOMetierCompta from the environment
 * and the connection, and projects the result into string arrays or the nested BRIDATOCompteClient
 * and BRIDATOCompteCollectif types. Callers should check for null and read errmsg, then call Quit
 * to unsubscribe and disconnect.
 */
using BRIDATO.DiaClient;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;
using System.Linq;

namespace ProxyWdl
{
    /// <summary>
    /// Proxy vers DiaClient
    /// </summary>
    public class ProxyCompta:ProxyBase
    {
        /// <summary>
        /// Message de la derniére erreur survenue
        /// </summary>
        public string errmsg = "";

        /// <summary>
        /// Message de la derniére erreur survenu aprés un call
        /// </summary>
        public string errmsgComplet = "";

        /// <summary>
        /// Instance du metier DiaClient
        /// </summary>
        private BRIDATOMetierCompta metierCompta;

        /// <summary>
        /// Methode de connection à la base DiaClient
        /// </summary>
        public ProxyCompta(string psUser, string psPass, string psServeur, string psBase)
        {
            
            // Clears the base class's last-error text before Connect runs.
            errDernierMessageErreur = "";

            // If Connect returns false, no handler is added, so errors logged later never reach
            // errmsg for this instance. Quit can still remove it, because removing a delegate that
            // was never added does nothing.
            if (Connect(psUser, psPass, psServeur, psBase, false))
            {
                // The log handler is registered only when the connection succeeds. It is added to
                // a static callback, so each successful instance stays subscribed and keeps
                // receiving log calls until Quit.
                BRIDATOLog.callbackLog += new BRIDATOLog.ecritLog(ecritLog);
            }
        }

        /// <summary>
        /// Returns the Code of every security for the given environment, in the order GetSecurites
        /// yields them.
        /// </summary>
        public string[] getSecurite(string codeEnvironnement)
        {
            errmsg = "";

            errmsgComplet = "";

            try
            {
                // The connection is checked before the arguments, so an unconnected proxy reports
                // "aucune connexion" even when the environment code is also invalid.
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";

                    return null;
                }

                if (string.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";

                    return null;
                }

                int environnement = 0;

                // int.TryParse with default styles accepts a sign and surrounding spaces, so "12",
                // " 12 " and "-3" all pass, while "12a" and "1.5" fail.
                if (!int.TryParse(codeEnvironnement, out environnement))
                {
                    errmsg = "Un code environnement doit etre de type entier";

                    return null;
                }

                // Logged as INFO, so ecritLog does not copy this line into errmsg.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.IO, BRIDATOEnumLogClasse.INFO, "ProxyCompta > getSecurite(" + codeEnvironnement + ")");

                // A new business object is built on every call and replaces the field, so the
                // field only keeps the one from the most recent successful validation.
                this.metierCompta = new BRIDATOMetierCompta(environnement, cnx);

                return metierCompta.GetSecurites().Select(T => T.Code).ToArray();
            }
            catch (Exception ex)
            {
                // The assignment replaces anything ecritLog appended to errmsg during the failed
                // call. The exception text goes to errmsgComplet instead.
                errmsg = "Erreur lors de la récuperation des securites.";

                errmsgComplet = ex.Message;

                return null;
            }
        }

        /// <summary>
        /// Checks run in a fixed order: connection, environment, cabinet, dossier. Only the first
        /// failure is reported, so an empty cabinet and an empty dossier together yield only "Un
        /// code cabinet est obligatoire".
        /// </summary>
        public BRIDATOCompteClient[] getCompteClients(string codeEnvironnement, string codeCabinetProduction, string codeDossierProduction)
        {
            errmsg = "";

            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";

                    return null;
                }

                if (string.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";

                    return null;
                }

                int environnement = 0;

                if (!int.TryParse(codeEnvironnement, out environnement))
                {
                    errmsg = "Un code environnement doit etre de type entier";

                    return null;
                }

                if (string.IsNullOrEmpty(codeCabinetProduction))
                {
                    errmsg = "Un code cabinet est obligatoire";

                    return null;
                }

                if (string.IsNullOrEmpty(codeDossierProduction))
                {
                    errmsg = "Un code dossier est obligatoire";

                    return null;
                }


                BRIDATOLog.Log(BRIDATOEnumLogMetier.IO, BRIDATOEnumLogClasse.INFO,"ProxyCompta > getCompteClients(" + codeEnvironnement + "," + codeCabinetProduction + "," + codeDossierProduction + ")");


                // The environment number parsed above selects the context in which the cabinet and
                // dossier codes are resolved.
                this.metierCompta = new BRIDATOMetierCompta(environnement, cnx);

                // Each business account is copied into the public BRIDATOCompteClient shape, so
                // callers never receive DiaClient types directly.
                return metierCompta.GetComptesClients(codeCabinetProduction, codeDossierProduction).Select(T => new BRIDATOCompteClient(T)).ToArray();
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing file during the lookup is reported as a configuration problem with the
                // production code rather than as raw exception text. This catch must stay ahead of
                // the general Exception catch, because C# rejects a derived-type catch placed
                // after its base.
                errmsg = "Erreur lors de la récuperation des comptes clients.";

                errmsgComplet = "Votre code de production compta ne semble pas conforme. Veuilliez vous rendre dans le menu 'Production > Configuration liens IxviNex' de Diaclient.";
                return null;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récuperation des comptes clients.";

                errmsgComplet = ex.Message;

                return null;
            }
        }


        /// <summary>
        /// Same validation and error handling as getCompteClients, but returns only the code and
        /// label of each collective account.
        /// </summary>
        public BRIDATOCompteCollectif[] getComptesCollectif(string codeEnvironnement, string codeCabinetProduction, string codeDossierProduction)
        {
            errmsg = "";

            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";

                    return null;
                }

                if (string.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";

                    return null;
                }

                int environnement = 0;

                if (!int.TryParse(codeEnvironnement, out environnement))
                {
                    errmsg = "Un code environnement doit etre de type entier";

                    return null;
                }

                if (string.IsNullOrEmpty(codeCabinetProduction))
                {
                    errmsg = "Un code cabinet est obligatoire";

                    return null;
                }

                if (string.IsNullOrEmpty(codeDossierProduction))
                {
                    errmsg = "Un code dossier est obligatoire";

                    return null;
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.IO, BRIDATOEnumLogClasse.INFO, "ProxyCompta > getComptesCollectif(" + codeEnvironnement + "," + codeCabinetProduction + "," + codeDossierProduction + ")");

                this.metierCompta = new BRIDATOMetierCompta(environnement, cnx);

                // Each CompteClientCollectif is copied into a BRIDATOCompteCollectif, so the
                // linked collective code carried by client accounts does not exist here.
                return metierCompta.GetComptesClientsCollectifs(codeCabinetProduction, codeDossierProduction).Select(T => new BRIDATOCompteCollectif(T)).ToArray();
            }
            catch (System.IO.FileNotFoundException)
            {
                errmsg = "Erreur lors de la récuperation des comptes clients collectifs.";

                errmsgComplet = " Votre code de production compta ne semble pas conforme. Veuilliez vous rendre dans le menu 'Production > Configuration liens IxviNex' de Diaclient.";

                return null;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récuperation des comptes clients collectifs.";

                errmsgComplet = ex.Message;

                return null;
            }
        }

        /// <summary>
        /// Returns the Code of each accounting folder known for the environment. It takes no
        /// cabinet or dossier filter.
        /// </summary>
        public String[] getDossier(string codeEnvironnement)
        {
            errmsg = "";

            errmsgComplet = "";

            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "aucune connexion";

                    return null;
                }

                if (string.IsNullOrEmpty(codeEnvironnement))
                {
                    errmsg = "Un code d'environnement est obligatoire";

                    return null;
                }

                int environnement = 0;

                if (!int.TryParse(codeEnvironnement, out environnement))
                {
                    errmsg = "Un code environnement doit etre de type entier";

                    return null;
                }

                BRIDATOLog.Log(BRIDATOEnumLogMetier.IO, BRIDATOEnumLogClasse.INFO, "ProxyCompta > getDossier(" + codeEnvironnement + ")");

                this.metierCompta = new BRIDATOMetierCompta(environnement, cnx);

                // Only codes are kept, so a caller needing labels has no way to get them through
                // this method.
                return metierCompta.GetDossiersCompta().Select(T => T.Code).ToArray();
            }
            catch (System.IO.FileNotFoundException)
            {
                errmsg = "Erreur lors de la récuperation des dossiers.";

                errmsgComplet = " Votre code de production compta ne semble pas conforme. Veuilliez vous rendre dans le menu 'Production > Configuration liens IxviNex' de Diaclient.";

                return null;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récuperation des dossiers.";

                errmsgComplet = ex.Message;

                return null;
            }
        }

        /// <summary>
        /// Called for every message logged through the shared callback while this instance is
        /// subscribed, including messages from other code. Only non-empty IO messages at ERR level
        /// are kept, each followed by CRLF, so errors "A" then "B" leave errmsg as "A\r\nB\r\n".
        /// </summary>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            if (metier == BRIDATOEnumLogMetier.IO && !string.IsNullOrEmpty(message) && classe == BRIDATOEnumLogClasse.ERR)
            {
                errmsg += message + "\r\n";
            }
        }

        public override void Quit()
        {
            // A new delegate over the same target and method compares equal to the one added in
            // the constructor, so this removes that subscription. It must run before base.Quit so
            // that no further log calls write into a closed proxy.
            BRIDATOLog.callbackLog -= new BRIDATOLog.ecritLog(ecritLog);
            base.Quit();
        }

        /// <summary>
        /// Class globale pour la récuperations des compte
        /// </summary>
        public class BRIDATOCompteClient
        {
            /// <summary>
            /// Code compte
            /// </summary>
            public string code { get; set; }

            /// <summary>
            /// Libellé
            /// </summary>
            public string libelle { get; set; }

            /// <summary>
            /// Code collectif rattaché
            /// </summary>
            public string codeCollectif { get; set; }

            /// <summary>
            /// Leaves code, libelle and codeCollectif null.
            /// </summary>
            public BRIDATOCompteClient()
            {
            }

            /// <summary>
            /// Copies the account code, its label and the code of the collective account it is
            /// attached to.
            /// </summary>
            public BRIDATOCompteClient(CompteClient compte)
            {
                this.code = compte.Code;

                this.libelle = compte.Libelle;

                this.codeCollectif = compte.CodeCollectifRattache;
            }
        }

        /// <summary>
        /// Classe globale pour la récuperation des comptes collectif
        /// </summary>
        public class BRIDATOCompteCollectif
        {
            /// <summary>
            /// Code
            /// </summary>
            public string code { get; set; }

            /// <summary>
            /// Libellé
            /// </summary>
            public string libelle { get; set; }

            /// <summary>
            /// Leaves code and libelle null.
            /// </summary>
            public BRIDATOCompteCollectif()
            {
            }

            /// <summary>
            /// Construction depuis un compte collectif
            /// </summary>
            public BRIDATOCompteCollectif(BRIDATO.DiaClient.Metier.CompteClientCollectif compte)
            {
                // Only the code and label are taken from the collective account.
                this.code = compte.Code;

                this.libelle = compte.Libelle;
            }
        }
    }
}
