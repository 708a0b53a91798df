/*
 * Collects the settings of one service instance and creates, modifies or deletes it according to
 * the action type returned by ObtenirTypeAction. The constructor reads that action once. Modifier
 * and Supprimer load param.config into the fields and keep the previous environment, user and
 * encrypted password; Supprimer also deletes right away with those stored values.
 * ValiderParametrage runs ControlerSaisie first, which checks the fields, fills _compteSystem and
 * makes sure that account can reach the environment's data server; only then does
 * SauvegarderConfiguration use _compteSystem. Ctrl+F2 turns on a debug mode that shows the hidden
 * options and lifts the loopback check.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Util;
using BRIDATOParamService;
using Bridato.PaieExpert.WindowsService.Config;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DaldaRa
{
    public partial class DaldaRa : BRIDATOParamServiceBaseForm
    {
        /// <summary>
        /// Passed to ObtenirNumInstanceDispo each time ModifierSrvDefaut builds the server text;
        /// the designer's initial ":7000" uses the same number.
        /// </summary>
        private const int InstanceParDefaut = 7000;
        private readonly DaldaRaMetier _metier = new DaldaRaMetier();

        /// <summary>
        /// Set only by ControlerSaisie. SauvegarderConfiguration reads its user and password, so it
        /// must run after a successful ControlerSaisie or this field is still null.
        /// </summary>
        private BRIDATOBddDiaClientCnx.BRIDATOCompteSystem _compteSystem;
        /// <summary>
        /// Set by Ctrl+F2 and never cleared; while true, ControlerSaisie accepts server addresses
        /// starting with "127." or "localhost".
        /// </summary>
        private bool _modeDebug;

        /// <summary>
        /// Filled by ChargerConfiguration and left null in creation mode. AncienMotDePasse keeps
        /// the encrypted form found in the file, so it goes through AZDecrypte55 before any
        /// connection. AncienEnvironnement is passed to _metier.SauvegarderConfiguration.
        /// </summary>
        private string AncienEnvironnement;
        private string AncienUtilisateur;
        private string AncienMotDePasse;

        public DaldaRa()
        {
            InitializeComponent();

            var typeAction = BRIDATOParamService.BRIDATOParamService.ObtenirTypeAction();
            if (typeAction == BRIDATOParamService.BRIDATOParamService.TypeAction.Modifier)
            {
                // When modifying, the fields that identify the instance are locked; only the
                // credentials and the options stay editable.
                tbServeurService.Enabled = false;
                tbNomService.Enabled = false;
                tbServeur.Enabled = false;
                tbBase.Enabled = false;
                comboBoxEnvironnement.Enabled = false;
                Text = "Modification : Service de calcul de bulletins de paie et DSN";
                try
                {
                    // The instance folder is the service folder joined with the name from
                    // ObtenirInstance. A load failure is only shown, so the form opens with the
                    // fields ChargerConfiguration did not reach still holding their designer
                    // values.
                    ChargerConfiguration(Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOPaieService"), BRIDATOParamService.BRIDATOParamService.ObtenirInstance()));
                }
                catch (Exception e)
                {
                    MessageBox.Show(this, e.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (typeAction == BRIDATOParamService.BRIDATOParamService.TypeAction.Supprimer)
            {
                // This branch has no try/catch, so a failure to load or connect here propagates
                // out of the constructor to whoever creates the form.
                ChargerConfiguration(Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOPaieService"), BRIDATOParamService.BRIDATOParamService.ObtenirInstance()));
                // Connects with the account stored in the file, not the typed credentials, and
                // calls the deletion for the stored environment while the form is still being
                // built, before any validation.
                using (var cnxSys = new BRIDATOBddDiaClientCnx(tbServeur.Text, tbBase.Text, AncienUtilisateur, BRIDATOCryptographie.AZDecrypte55(AncienMotDePasse)))
                {
                    cnxSys.ConnectSystem();
                    var metier = new BRIDATO.DiaClient.Metier.BridatoPaie.BRIDATOMetierParamServiceBRIDATOPaie(cnxSys);
                    metier.SupprimerModeleServiceBRIDATOPaieCalcul(AncienEnvironnement);
                }
            }
            else
            {
                // Creation fills the server field with this machine's address and a port through
                // ModifierSrvDefaut.
                tbServeurService.Enabled = true;
                Text = "Création : " + Text;
                ModifierSrvDefaut();

            }

            // The default button follows the field it rewrites, so it is disabled whenever the
            // server field is locked.
            buttonSrvDefaut.Enabled = tbServeurService.Enabled;
        }

        /// <summary>
        /// Shows a message and returns false when validation or the action fails; returns true only
        /// after the deletion or the save completes. In Supprimer mode it connects with the typed
        /// credentials and calls the deletion again, this time for the environment shown in the
        /// combo.
        /// </summary>
        protected override bool ValiderParametrage()
        {
            if (ControlerSaisie())
            {
                try
                {
                    if (BRIDATOParamService.BRIDATOParamService.ObtenirTypeAction() == BRIDATOParamService.BRIDATOParamService.TypeAction.Supprimer)
                    {
                        using (var cnxDiaClient = new BRIDATOBddDiaClientCnx())
                        {
                            if (!cnxDiaClient.Connect(tbCodeCollab.Text, tbMotDePasse.Text, tbServeur.Text, tbBase.Text))
                                throw new Exception("Erreur de connexion à la diabase :" + Environment.NewLine + cnxDiaClient.err_DernierMsgErreur);
                            var metier = new BRIDATO.DiaClient.Metier.BridatoPaie.BRIDATOMetierParamServiceBRIDATOPaie(cnxDiaClient);
                            metier.SupprimerModeleServiceBRIDATOPaieCalcul(comboBoxEnvironnement.Text);
                        }
                    }
                    else
                        SauvegarderConfiguration(Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService("BRIDATOPaieService"), "BRIDATOPaieService_" + tbNomService.Text));
                }
                catch (Exception e)
                {
                    MessageBox.Show(this, e.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The checks run from cheapest to costliest: field contents, duplicate instance (creation
        /// only), system account, then a real connection to the environment's data server. Side
        /// effects: it sets _compteSystem and may create a user on that server.
        /// </summary>
        private bool ControlerSaisie()
        {
            // ExtraireNumeroPortServeur returns the text after the first ':'. "srv:7000" gives
            // "7000" and passes; "srv" gives null and "srv:" gives "", and both are rejected here.
            if (string.IsNullOrWhiteSpace(ExtraireNumeroPortServeur(tbServeurService.Text)))
            {
                MessageBox.Show(this, "Le port d'écoute du service n'est pas renseigné.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tbServeurService.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(tbNomService.Text))
            {
                MessageBox.Show(this, "Le nom du service n'est pas renseigné.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tbNomService.Focus();
                return false;
            }
            if (string.IsNullOrWhiteSpace(comboBoxEnvironnement.Text))
            {
                MessageBox.Show(this, "L'environnement paie n'est pas renseigné.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                comboBoxEnvironnement.Focus();
                return false;
            }
            if (!_modeDebug &&
                (tbServeurService.Text.StartsWith("127.") || tbServeurService.Text.StartsWith("localhost")))
            {
                MessageBox.Show(this, "L'adresse du serveur des dossiers ne doit pas correspondre à une adresse de boucle locale.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                tbServeurService.Focus();
                return false;
            }

            if (BRIDATOParamService.BRIDATOParamService.ObtenirTypeAction() == BRIDATOParamService.BRIDATOParamService.TypeAction.Creer)
            {
                // The name counts as taken if the service already lists it as an instance, or if a
                // Windows service with the full prefixed name is installed.
                if (BRIDATOParamService.BRIDATOParamService.InstanceExiste("BRIDATOPaieService", tbNomService.Text) ||
                    verifierPresenceInstalleService("BRIDATOPaieService_" + tbNomService.Text))
                {
                    MessageBox.Show(this, string.Format("L'instance du service {0} ne peut pas être créée car elle existe déjà.", "BRIDATOPaieService_" + tbNomService.Text), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    tbNomService.Focus();
                    return false;
                }
            }

            try
            {
                // The system account comes from the typed credentials, so a failure moves the
                // focus back to the collaborator code.
                _compteSystem = BRIDATOParamService.BRIDATOParamService.ObtenirCompteSystem(tbCodeCollab.Text, tbMotDePasse.Text, tbServeur.Text, tbBase.Text);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbCodeCollab.Focus();
                return false;
            }

            // Created outside the try so the finally block can always close it, including on the
            // early returns from the nested catch.
            var cnx = new BRIDATOBddDiaClientCnx();
            try
            {
                if (!cnx.Connect(tbCodeCollab.Text, tbMotDePasse.Text, tbServeur.Text, tbBase.Text))
                    throw new Exception("Erreur de connexion à la diabase :" + Environment.NewLine + cnx.err_DernierMsgErreur);

                // sSrvdataAcdpaie is the data server of the chosen environment; the system account
                // must be able to open its "mysql" database there.
                var env = cnx.Environnements.RecupererEnvironnement(comboBoxEnvironnement.Text, false);
                try
                {
                    var cnxAutreDia = new BRIDATO.SQL.BRIDATOBddMySQLCnx();
                    // The bare throw sends a false result into the same catch as a thrown error,
                    // so both lead to the repair path below.
                    if (!cnxAutreDia.Connect(_compteSystem.user, _compteSystem.password, env.sSrvdataAcdpaie, "mysql"))
                        throw new Exception();
                }
                catch
                {
                    MessageBox.Show(this, "Impossible de se connecter au serveur de l'environnement sélectionné : " + env.sSrvdataAcdpaie + Environment.NewLine + "Le serveur/port est inaccessible ou alors le compte système n'est pas correct.", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // To repair, the user enters an account on that server, and that account
                    // creates the system account's user there; a cancel or any failure returns
                    // false with the combo focused.
                    using (var formConnexion = new FormConnexion())
                    {
                        if (formConnexion.ShowDialog(this) != DialogResult.OK)
                        {
                            MessageBox.Show(this, "Copie du compte système annulé", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            comboBoxEnvironnement.Focus();
                            return false;
                        }
                        try
                        {
                            var cnxAutreDia = new BRIDATO.SQL.BRIDATOBddMySQLCnx();
                            if (!cnxAutreDia.Connect(formConnexion.Utilisateur, formConnexion.Mdp, env.sSrvdataAcdpaie, "mysql"))
                            {
                                MessageBox.Show(this, "Connexion au serveur des données BRIDATO Paie impossible(" + env.sSrvdataAcdpaie + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                comboBoxEnvironnement.Focus();
                                return false;
                            }
                            cnxAutreDia.creerUtilisateur(_compteSystem.user, _compteSystem.password);
                        }
                        catch
                        {
                            MessageBox.Show(this, "Création d'un utilisateur sur le serveur des données BRIDATO Paie impossible(" + env.sSrvdataAcdpaie + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            comboBoxEnvironnement.Focus();
                            return false;
                        }
                    }
                }
            }
            catch
            {
                // Reached when connecting to the dia base or looking up the environment fails; the
                // inner catches return earlier, so their messages are never replaced by this one.
                MessageBox.Show(this, "Veuillez d'abord renseigner correctement les informations de connexion de la diabase", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (cnx.isConnecte()) cnx.Deconnect();
            }


            return true;
        }

        /// <summary>
        /// Builds the configuration from the fields. The password stored is the system account's
        /// password, encrypted with AZCrypte55, not the typed one. The returned pair gives the
        /// instance name (Item1) and the command line (Item2). Any error is rethrown as a plain
        /// Exception that keeps only the original message.
        /// </summary>
        private void SauvegarderConfiguration(string repInstanceService)
        {
            try
            {
                var cfg = new BRIDATOPaieConfiguration();

                cfg.NomService = "BRIDATOPaieService_" + tbNomService.Text;
                cfg.ServeurService = tbServeurService.Text;
                cfg.Environnement = comboBoxEnvironnement.Text;
                cfg.Utilisateur = _compteSystem.user;
                cfg.MotDePasse = BRIDATOCryptographie.AZCrypte55(_compteSystem.password);
                cfg.TracerSimulation = cbTracerSimulation.Checked;
                cfg.TracerBoucle = cbTracerBoucle.Checked;
                cfg.SrvDia = tbServeur.Text;
                cfg.BaseDia = tbBase.Text;
                cfg.BloquerMAJ = cbBloquerMAJ.Checked;

                var resInstance = _metier.SauvegarderConfiguration(tbCodeCollab.Text, tbMotDePasse.Text,
                    cfg, AncienEnvironnement, true);

                NomInstance = resInstance.Item1;
                LigneDeCommande = resInstance.Item2;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur lors de l'enregistrement de la configuration du service : " + Environment.NewLine + e.Message);
            }
        }

        /// <summary>
        /// Reads param.config from the instance folder with XmlSerializer. If the result is not a
        /// BRIDATOPaieConfiguration, `as` yields null and the first field access throws; that error
        /// is rewrapped like every other one.
        /// </summary>
        private void ChargerConfiguration(string repInstanceService)
        {
            try
            {
                var cfg = new BRIDATOPaieConfiguration();
                var serializer = new XmlSerializer(typeof(BRIDATOPaieConfiguration));
                using (StreamReader sr = new StreamReader(Path.Combine(repInstanceService, "param.config")))
                {
                    cfg = serializer.Deserialize(sr) as BRIDATOPaieConfiguration;
                }

                tbServeurService.Text = cfg.ServeurService;
                // "BRIDATOPaieService_Prod" shows as "Prod"; a name without the prefix is shown
                // whole.
                tbNomService.Text = RetirerPrefixeNomService(cfg.NomService);
                // The combo is reduced to the stored environment, so it shows a value without a
                // database connection; a click reloads the full list.
                comboBoxEnvironnement.Items.Clear();
                comboBoxEnvironnement.Items.Add(cfg.Environnement);
                comboBoxEnvironnement.Text = cfg.Environnement;
                tbServeur.Text = cfg.SrvDia;
                tbBase.Text = cfg.BaseDia;
                cbTracerSimulation.Checked = cfg.TracerSimulation;
                cbTracerBoucle.Checked = cfg.TracerBoucle;
                cbBloquerMAJ.Checked = cfg.BloquerMAJ;

                AncienEnvironnement = cfg.Environnement;
                AncienUtilisateur = cfg.Utilisateur;
                AncienMotDePasse = cfg.MotDePasse;
            }
            catch (Exception e)
            {
                throw new Exception("Erreur lors du chargement de la configuration du service : " + Environment.NewLine + e.Message);
            }
        }

        #region Control

        /// <summary>
        /// Uses the same four fields as ControlerSaisie, so a success here means the dia base part
        /// of validation can connect.
        /// </summary>
        private void lbTestConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                BRIDATOParamService.BRIDATOParamService.TesterConnexion(tbCodeCollab.Text, tbMotDePasse.Text, tbServeur.Text, tbBase.Text);
                MessageBox.Show(this, "La connexion à la base de données s'est bien effectuée !", "Connexion réussie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Erreur de connexion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbCodeCollab.Focus();
            }
        }

        private void DaldaRa_KeyDown(object sender, KeyEventArgs e)
        {
            // The !_modeDebug test makes only the first Ctrl+F2 act; the hidden group then stays
            // visible.
            if (!_modeDebug && e.Control && e.KeyCode == Keys.F2)
            {
                _modeDebug = true;
                gbOptionsCachees.Visible = true;
            }
        }

        private void comboBoxEnvironnement_Click(object sender, EventArgs e)
        {
            // The list is cleared before connecting and rebuilt from the environment codes on
            // every click, so a failed connection leaves it empty.
            comboBoxEnvironnement.Items.Clear();
            var cnx = new BRIDATOBddDiaClientCnx();
            try
            {
                if (!cnx.Connect(tbCodeCollab.Text, tbMotDePasse.Text, tbServeur.Text, tbBase.Text))
                    throw new Exception("Erreur de connexion à la diabase :" + Environment.NewLine + cnx.err_DernierMsgErreur);

                foreach (var env in cnx.Environnements.RecupererEnvironnements(false))
                {
                    comboBoxEnvironnement.Items.Add(env.sCode);
                }
            }
            catch
            {
                MessageBox.Show(this, "Veuillez d'abord renseigner correctement les informations de connexion de la diabase", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (cnx.isConnecte()) cnx.Deconnect();
            }
        }

        /// <summary>
        /// Only the part after the first ':' is returned: "h:7000" gives "7000", "h:7000:x" also
        /// gives "7000", and "h" gives null.
        /// </summary>
        private string ExtraireNumeroPortServeur(string serveurService)
        {
            var split = serveurService.Split(':');

            if (split.Length > 1)
                return split[1];

            return null;
        }

        private string RetirerPrefixeNomService(string nomService)
        {
            if (nomService.Contains("BRIDATOPaieService_"))
                return nomService.Substring("BRIDATOPaieService_".Length);
            return nomService;
        }
        private bool verifierPresenceInstalleService(string nomService)
        {
            try
            {
                // Compares the exact ServiceName against every service listed on the local
                // machine.
                return ServiceController.GetServices(Environment.MachineName).FirstOrDefault(s => s.ServiceName == nomService) != null;
            }
            catch (NotImplementedException)
            {
                // Mono (Linux) has no Windows service manager to list: no service is installed there.
                return false;
            }
        }

        private void buttonSrvDefaut_Click(object sender, EventArgs e)
        {
            ModifierSrvDefaut();
        }

        /// <summary>
        /// Does nothing while the field is locked, so the modify and delete modes never have their
        /// stored server overwritten.
        /// </summary>
        private void ModifierSrvDefaut()
        {
            if (!tbServeurService.Enabled)
                return;
            var nomHote = Dns.GetHostName();
            // Takes the first IPv4 address of this host; when there is none, both branches below
            // use the host name.
            var adresseIPv4 = Dns.GetHostAddresses(Dns.GetHostName())?.FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)?.ToString();
            // If the field already starts with this machine's first IPv4 address, the host name is used
            // instead, so pressing the button switches between address and name.
            if (!string.IsNullOrEmpty(adresseIPv4) && tbServeurService.Text.StartsWith(adresseIPv4))
            {
                tbServeurService.Text = nomHote + ":" + BRIDATOParamService.BRIDATOParamService.ObtenirNumInstanceDispo("BRIDATOPaieService", InstanceParDefaut);
            }
            else
            {
                tbServeurService.Text = (adresseIPv4 ?? nomHote) + ":" + BRIDATOParamService.BRIDATOParamService.ObtenirNumInstanceDispo("BRIDATOPaieService", InstanceParDefaut);
            }
        }

        #endregion
    }
}
