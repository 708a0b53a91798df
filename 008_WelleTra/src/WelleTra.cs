/*
 * Provides the Windows Forms dialog that sets up one instance of the BRIDATOVirtuelAssistCpta
 * service, on top of the shared parameter-service base form. The constructor asks the parameter
 * service whether this is a creation or a modification. For a creation it proposes a free instance
 * suffix. For a modification it locks the suffix and reads that instance's param.config.
 * ValiderParametrage checks the input, resolves the system account, writes the settings as XML
 * into the instance folder, then sets NomInstance and LigneDeCommande. Loading and saving build
 * the same folder path from the service folder, the prefix and the suffix.
 */
using System;
using System.Windows.Forms;

namespace WelleTra
{
    public class WelleTra : BRIDATOParamService.BRIDATOParamServiceBaseForm
    {
        /// <summary>
        /// Key given to the parameter service to find the service folder and free instance numbers.
        /// The prefix "BRIDATOVirtuelAssistCpta_" is a separate literal repeated in the
        /// constructor, in SauvegarderConfiguration and in the designer code, so a change must be
        /// made in each place.
        /// </summary>
        private const string NomService = "BRIDATOVirtuelAssistCpta";
        /// <summary>
        /// File name inside each instance folder, shared by loading, saving and the service command
        /// line.
        /// </summary>
        private const string NomFichierConfig = "param.config";

        /// <summary>
        /// Set only by ControlerSaisie when the account lookup succeeds, and read by
        /// SauvegarderConfiguration, so saving relies on validation running first within
        /// ValiderParametrage.
        /// </summary>
        private BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx.BRIDATOCompteSystem _compteSystem;

        private System.ComponentModel.IContainer components = null;
        private Panel pnlPrincipal;
        private FolderBrowserDialog folderBrowserDialog;
        private CheckBox cbTracer;
        private TextBox tbRepCommun;
        private TextBox tbRepDossier;
        private TextBox tbSuffixeInstance;

        private Label lblPrefixeInstance;
        private LinkLabel lbTestConnection;
        private GroupBox gbParametreService;
        private TableLayoutPanel tlpParametreService;
        private Label lblNomInstance;
        private GroupBox gpRepertoire;
        private TableLayoutPanel tlpRepertoire;
        private Label lblRepCommun;
        private Button btnRepCommun;
        private Label lblRepDossier;
        private Button btnRepDossier;
        private GroupBox gbConnexion;
        private TableLayoutPanel tlpConnexion;
        private Label lblCodeCollab;
        private TextBox tbCodeCollab;
        private Label lblMdp;
        private TextBox tbMotDePasse;
        private Label lblServeur;
        private TextBox tbServeur;
        private Label lblBase;
        private TextBox tbBase;
        private GroupBox gpOptions;
        private TableLayoutPanel tlpOptions;

        public WelleTra()
        {
            InitializeComponent();

            // ControlerSaisie and SauvegarderConfiguration read this label to build the full
            // instance name shown in messages and stored in the file.
            lblPrefixeInstance.Text = "BRIDATOVirtuelAssistCpta_";

            // Chargement de la configuration (cas de la modification)
            if (BRIDATOParamService.BRIDATOParamService.ObtenirTypeAction() == BRIDATOParamService.BRIDATOParamService.TypeAction.MODIFICATION)
            {
                // The suffix names the folder that was read and will be overwritten, so it is
                // locked while editing.
                tbSuffixeInstance.Enabled = false;
                this.Text = "Modification : " + this.Text;

                tbSuffixeInstance.Text = BRIDATOParamService.BRIDATOParamService.ObtenirSuffixeInstance(BRIDATOParamService.BRIDATOParamService.ObtenirInstance());
                try
                {
                    // The folder is the service folder plus prefix and suffix. For example, suffix
                    // "2" gives <service folder>\BRIDATOVirtuelAssistCpta_2\param.config.
                    // SauvegarderConfiguration builds the same path, so the two must stay in step.
                    ChargerConfiguration(System.IO.Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService(NomService), "BRIDATOVirtuelAssistCpta_" + tbSuffixeInstance.Text));
                }
                catch (System.Exception ex)
                {
                    // A load failure is only shown. Because the fields are assigned after
                    // deserialization, they keep their designer defaults, and the user can still
                    // save.
                    MessageBox.Show(this, ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Initialisation pour la création
            else
            {
                tbSuffixeInstance.Enabled = true;

                this.Text = "Création : " + this.Text;
                // The user may change the proposed suffix; ControlerSaisie rejects it later if
                // that instance already exists.
                tbSuffixeInstance.Text = BRIDATOParamService.BRIDATOParamService.ObtenirNumInstanceDispo(NomService, 0);
            }
        }

        #region Procedure de sauvegarde
        /// <summary>
        /// Returns true only when the input passes ControlerSaisie and the file is written. A save
        /// error is shown here and becomes false instead of propagating.
        /// </summary>
        protected override bool ValiderParametrage()
        {
            if (ControlerSaisie())
            {
                try
                {
                    SauvegarderConfiguration(System.IO.Path.Combine(BRIDATOParamService.BRIDATOParamService.ObtenirDossierService(NomService), "BRIDATOVirtuelAssistCpta_" + tbSuffixeInstance.Text));
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each showing a warning and focusing
        /// the faulty field. A value made only of spaces counts as empty. The account lookup runs
        /// last, so the database is reached only when every other check has passed.
        /// </summary>
        private bool ControlerSaisie()
        {
            if (string.IsNullOrWhiteSpace(tbSuffixeInstance.Text))
            {
                MessageBox.Show(this, "Le nom de l'instance du service n'est pas renseigné", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbSuffixeInstance.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(tbRepCommun.Text))
            {
                MessageBox.Show(this, "Le répertoire des communs est absent", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbRepCommun.Focus();
                return false;
            }

            if (string.IsNullOrWhiteSpace(tbRepDossier.Text))
            {
                MessageBox.Show(this, "Le répertoire des dossiers est absent ou incorrect", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbRepDossier.Focus();
                return false;
            }

            // In modification the instance exists by definition, so the duplicate check applies to
            // creation only.
            if (BRIDATOParamService.BRIDATOParamService.ObtenirTypeAction() == BRIDATOParamService.BRIDATOParamService.TypeAction.CREATION && BRIDATOParamService.BRIDATOParamService.InstanceExiste(NomService, tbSuffixeInstance.Text))
            {
                MessageBox.Show(this, string.Format("L'instance du service {0} ne peut pas être créée car elle existe déjà", lblPrefixeInstance.Text + tbSuffixeInstance.Text), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbSuffixeInstance.Focus();
                return false;
            }

            try
            {
                // The code and password boxes are never filled by ChargerConfiguration, so in
                // modification they must be typed again before this lookup can succeed.
                _compteSystem = BRIDATOParamService.BRIDATOParamService.ObtenirCompteSystem(tbCodeCollab.Text, tbMotDePasse.Text, tbServeur.Text, tbBase.Text);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbCodeCollab.Focus();
                return false;
            }

            return true;
        }

        private void SauvegarderConfiguration(string repInstanceService)
        {
            try
            {
                // CreateDirectory succeeds when the folder already exists, and the StreamWriter
                // below replaces any existing param.config.
                System.IO.Directory.CreateDirectory(repInstanceService);

                // User and password come from the resolved account, not from the text boxes, and
                // the password is stored after passing through AZCrypte55.
                var conf = new AVACConfiguration()
                {
                    NomService = lblPrefixeInstance.Text + tbSuffixeInstance.Text,
                    RepCommun = tbRepCommun.Text,
                    RepDossier = tbRepDossier.Text,
                    Utilisateur = _compteSystem.user,
                    MotDePasse = BRIDATO.Util.BRIDATOCryptographie.AZCrypte55(_compteSystem.password),
                    Tracer = cbTracer.Checked,
                    Serveur = tbServeur.Text,
                    Base = tbBase.Text,
                };

                // Sérialization de la configuration
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(AVACConfiguration));
                using (System.IO.StreamWriter wr = new System.IO.StreamWriter(System.IO.Path.Combine(repInstanceService, NomFichierConfig)))
                {
                    xs.Serialize(wr, conf);
                }

                // Set only after the file is written, so a failed save leaves these inherited
                // properties unchanged.
                NomInstance = "BRIDATOVirtuelAssistCpta_" + tbSuffixeInstance.Text;
                // The service receives the full path of its file. For example, -FILE=<service
                // folder>\BRIDATOVirtuelAssistCpta_2\param.config.
                LigneDeCommande = $"-FILE={System.IO.Path.Combine(repInstanceService, NomFichierConfig)}";
            }
            catch (System.Exception ex)
            {
                // Only the original message survives. The exception type and stack trace are lost,
                // and ValiderParametrage displays this text.
                throw new System.Exception("Impossible de sauvegarder la configuration du service :" + Environment.NewLine + ex.Message);
            }
        }

        private void ChargerConfiguration(string repInstanceService)
        {
            try
            {
                AVACConfiguration conf = new AVACConfiguration();
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(AVACConfiguration));
                using (System.IO.StreamReader rd = new System.IO.StreamReader(System.IO.Path.Combine(repInstanceService, NomFichierConfig)))
                {
                    // The as cast yields null if the XML holds another type, and reading conf
                    // below then throws into the catch.
                    conf = xs.Deserialize(rd) as AVACConfiguration;
                }

                // Only the directories, server, base and trace flag are restored. The stored name,
                // user and password are not put back into the form.
                tbRepCommun.Text = conf.RepCommun;
                tbRepDossier.Text = conf.RepDossier;
                tbServeur.Text = conf.Serveur;
                tbBase.Text = conf.Base;
                cbTracer.Checked = conf.Tracer;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Impossible de charger la configuration du service :" + Environment.NewLine + ex.Message);
            }
        }
        #endregion

        #region Evenements graphiques
        /// <summary>
        /// Both "..." buttons share this handler. It targets the common directory box unless the
        /// sender is btnRepDossier, and the dialog opens on the box's current path.
        /// </summary>
        private void btnRep_Click(object sender, EventArgs e)
        {
            Button btn = (sender as Button);
            TextBox tbRep = tbRepCommun;

            if (btn.Equals(btnRepDossier))
            {
                tbRep = tbRepDossier;
            }

            folderBrowserDialog.SelectedPath = tbRep.Text;

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The box changes only on OK, so cancelling keeps the previous path.
                tbRep.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void lbTestConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Tests the same four fields that ObtenirCompteSystem uses, but only reports the
                // result. It does not set _compteSystem, so saving still performs its own lookup.
                BRIDATOParamService.BRIDATOParamService.TesterConnexion(tbCodeCollab.Text, tbMotDePasse.Text, tbServeur.Text, tbBase.Text);
                MessageBox.Show(this, "La connexion à la base de données est opérationelle.", "Connexion réussie", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Erreur de connexion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbCodeCollab.Focus();
            }
        }
        #endregion

        #region Code généré par le Concepteur Windows Forms
        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds four group boxes docked to the top of pnlPrincipal. They are added in reverse
        /// order because top docking stacks the last-added control first, giving service,
        /// directories, connection and options from top to bottom, as the Y locations 5, 58, 138
        /// and 298 show. It also wires both "..." buttons and the test link to their handlers. The
        /// fill-docked panel is set to child index 0 so it is docked last and takes the space the
        /// form's other docked controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelleTra));
            pnlPrincipal = new Panel();
            gpOptions = new GroupBox();
            tlpOptions = new TableLayoutPanel();
            cbTracer = new CheckBox();
            gbConnexion = new GroupBox();
            tlpConnexion = new TableLayoutPanel();
            lbTestConnection = new LinkLabel();
            lblCodeCollab = new Label();
            tbCodeCollab = new TextBox();
            lblMdp = new Label();
            tbMotDePasse = new TextBox();
            lblServeur = new Label();
            tbServeur = new TextBox();
            lblBase = new Label();
            tbBase = new TextBox();
            gpRepertoire = new GroupBox();
            tlpRepertoire = new TableLayoutPanel();
            lblRepDossier = new Label();
            lblRepCommun = new Label();
            btnRepCommun = new Button();
            btnRepDossier = new Button();
            tbRepCommun = new TextBox();
            tbRepDossier = new TextBox();
            gbParametreService = new GroupBox();
            tlpParametreService = new TableLayoutPanel();
            lblPrefixeInstance = new Label();
            lblNomInstance = new Label();
            tbSuffixeInstance = new TextBox();
            folderBrowserDialog = new FolderBrowserDialog();
            pnlPrincipal.SuspendLayout();
            gpOptions.SuspendLayout();
            tlpOptions.SuspendLayout();
            gbConnexion.SuspendLayout();
            tlpConnexion.SuspendLayout();
            gpRepertoire.SuspendLayout();
            tlpRepertoire.SuspendLayout();
            gbParametreService.SuspendLayout();
            tlpParametreService.SuspendLayout();
            SuspendLayout();
            // 
            // pnlPrincipal
            // 
            pnlPrincipal.Controls.Add(gpOptions);
            pnlPrincipal.Controls.Add(gbConnexion);
            pnlPrincipal.Controls.Add(gpRepertoire);
            pnlPrincipal.Controls.Add(gbParametreService);
            pnlPrincipal.Dock = DockStyle.Fill;
            pnlPrincipal.Location = new System.Drawing.Point(0, 50);
            pnlPrincipal.Name = "pnlPrincipal";
            pnlPrincipal.Padding = new Padding(5);
            pnlPrincipal.Size = new System.Drawing.Size(484, 344);
            pnlPrincipal.TabIndex = 2;
            // 
            // gpOptions
            // 
            gpOptions.Controls.Add(tlpOptions);
            gpOptions.Dock = DockStyle.Top;
            gpOptions.Location = new System.Drawing.Point(5, 298);
            gpOptions.Name = "gpOptions";
            gpOptions.Size = new System.Drawing.Size(474, 42);
            gpOptions.TabIndex = 3;
            gpOptions.TabStop = false;
            gpOptions.Text = "Options";
            // 
            // tlpOptions
            // 
            tlpOptions.ColumnCount = 3;
            tlpOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tlpOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tlpOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tlpOptions.Controls.Add(cbTracer, 0, 0);
            tlpOptions.Dock = DockStyle.Fill;
            tlpOptions.Location = new System.Drawing.Point(3, 18);
            tlpOptions.Name = "tlpOptions";
            tlpOptions.RowCount = 1;
            tlpOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tlpOptions.Size = new System.Drawing.Size(468, 21);
            tlpOptions.TabIndex = 0;
            // 
            // cbTracer
            // 
            cbTracer.AutoSize = true;
            cbTracer.Location = new System.Drawing.Point(3, 3);
            cbTracer.Name = "cbTracer";
            cbTracer.Size = new System.Drawing.Size(56, 15);
            cbTracer.TabIndex = 10;
            cbTracer.Text = "Tracer";
            cbTracer.UseVisualStyleBackColor = true;
            // 
            // gbConnexion
            // 
            gbConnexion.Controls.Add(tlpConnexion);
            gbConnexion.Dock = DockStyle.Top;
            gbConnexion.Location = new System.Drawing.Point(5, 138);
            gbConnexion.Name = "gbConnexion";
            gbConnexion.Size = new System.Drawing.Size(474, 160);
            gbConnexion.TabIndex = 2;
            gbConnexion.TabStop = false;
            gbConnexion.Text = "Paramètres de connexion";
            // 
            // tlpConnexion
            // 
            tlpConnexion.ColumnCount = 2;
            tlpConnexion.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tlpConnexion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpConnexion.Controls.Add(lbTestConnection, 0, 4);
            tlpConnexion.Controls.Add(lblCodeCollab, 0, 0);
            tlpConnexion.Controls.Add(tbCodeCollab, 1, 0);
            tlpConnexion.Controls.Add(lblMdp, 0, 1);
            tlpConnexion.Controls.Add(tbMotDePasse, 1, 1);
            tlpConnexion.Controls.Add(lblServeur, 0, 2);
            tlpConnexion.Controls.Add(tbServeur, 1, 2);
            tlpConnexion.Controls.Add(lblBase, 0, 3);
            tlpConnexion.Controls.Add(tbBase, 1, 3);
            tlpConnexion.Dock = DockStyle.Fill;
            tlpConnexion.Location = new System.Drawing.Point(3, 18);
            tlpConnexion.Name = "tlpConnexion";
            tlpConnexion.RowCount = 5;
            tlpConnexion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tlpConnexion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tlpConnexion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tlpConnexion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tlpConnexion.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            tlpConnexion.Size = new System.Drawing.Size(468, 139);
            tlpConnexion.TabIndex = 1;
            // 
            // lbTestConnection
            // 
            lbTestConnection.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lbTestConnection.AutoSize = true;
            tlpConnexion.SetColumnSpan(lbTestConnection, 2);
            lbTestConnection.Location = new System.Drawing.Point(3, 117);
            lbTestConnection.Name = "lbTestConnection";
            lbTestConnection.Size = new System.Drawing.Size(462, 13);
            lbTestConnection.TabIndex = 10;
            lbTestConnection.TabStop = true;
            lbTestConnection.Text = "Tester la connexion à la base de données";
            lbTestConnection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lbTestConnection.LinkClicked += lbTestConnection_LinkClicked;
            // 
            // lblCodeCollab
            // 
            lblCodeCollab.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblCodeCollab.Location = new System.Drawing.Point(3, 3);
            lblCodeCollab.Name = "lblCodeCollab";
            lblCodeCollab.Size = new System.Drawing.Size(194, 20);
            lblCodeCollab.TabIndex = 0;
            lblCodeCollab.Text = "Code collaborateur :";
            lblCodeCollab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCodeCollab
            // 
            tbCodeCollab.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbCodeCollab.Location = new System.Drawing.Point(203, 3);
            tbCodeCollab.Name = "tbCodeCollab";
            tbCodeCollab.Size = new System.Drawing.Size(262, 22);
            tbCodeCollab.TabIndex = 6;
            // 
            // lblMdp
            // 
            lblMdp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblMdp.Location = new System.Drawing.Point(3, 30);
            lblMdp.Name = "lblMdp";
            lblMdp.Size = new System.Drawing.Size(194, 20);
            lblMdp.TabIndex = 2;
            lblMdp.Text = "Mot de passe :";
            lblMdp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbMotDePasse
            // 
            tbMotDePasse.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbMotDePasse.Location = new System.Drawing.Point(203, 30);
            tbMotDePasse.Name = "tbMotDePasse";
            tbMotDePasse.PasswordChar = '*';
            tbMotDePasse.Size = new System.Drawing.Size(262, 22);
            tbMotDePasse.TabIndex = 7;
            tbMotDePasse.UseSystemPasswordChar = true;
            // 
            // lblServeur
            // 
            lblServeur.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblServeur.Location = new System.Drawing.Point(3, 57);
            lblServeur.Name = "lblServeur";
            lblServeur.Size = new System.Drawing.Size(194, 20);
            lblServeur.TabIndex = 4;
            lblServeur.Text = "Serveur :";
            lblServeur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbServeur
            // 
            tbServeur.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbServeur.Location = new System.Drawing.Point(203, 57);
            tbServeur.Name = "tbServeur";
            tbServeur.Size = new System.Drawing.Size(262, 22);
            tbServeur.TabIndex = 8;
            // 
            // lblBase
            // 
            lblBase.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblBase.Location = new System.Drawing.Point(3, 84);
            lblBase.Name = "lblBase";
            lblBase.Size = new System.Drawing.Size(194, 20);
            lblBase.TabIndex = 6;
            lblBase.Text = "Base :";
            lblBase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbBase
            // 
            tbBase.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbBase.Location = new System.Drawing.Point(203, 84);
            tbBase.Name = "tbBase";
            tbBase.Size = new System.Drawing.Size(262, 22);
            tbBase.TabIndex = 9;
            // 
            // gpRepertoire
            // 
            gpRepertoire.Controls.Add(tlpRepertoire);
            gpRepertoire.Dock = DockStyle.Top;
            gpRepertoire.Location = new System.Drawing.Point(5, 58);
            gpRepertoire.Name = "gpRepertoire";
            gpRepertoire.Size = new System.Drawing.Size(474, 80);
            gpRepertoire.TabIndex = 1;
            gpRepertoire.TabStop = false;
            gpRepertoire.Text = "Répertoires Comptabilité Expert";
            // 
            // tlpRepertoire
            // 
            tlpRepertoire.ColumnCount = 3;
            tlpRepertoire.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tlpRepertoire.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpRepertoire.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tlpRepertoire.Controls.Add(lblRepDossier, 0, 1);
            tlpRepertoire.Controls.Add(lblRepCommun, 0, 0);
            tlpRepertoire.Controls.Add(btnRepCommun, 4, 0);
            tlpRepertoire.Controls.Add(btnRepDossier, 2, 1);
            tlpRepertoire.Controls.Add(tbRepCommun, 1, 0);
            tlpRepertoire.Controls.Add(tbRepDossier, 1, 1);
            tlpRepertoire.Dock = DockStyle.Fill;
            tlpRepertoire.Location = new System.Drawing.Point(3, 18);
            tlpRepertoire.Name = "tlpRepertoire";
            tlpRepertoire.RowCount = 2;
            tlpRepertoire.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            tlpRepertoire.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpRepertoire.Size = new System.Drawing.Size(468, 59);
            tlpRepertoire.TabIndex = 3;
            // 
            // lblRepDossier
            // 
            lblRepDossier.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblRepDossier.Location = new System.Drawing.Point(3, 34);
            lblRepDossier.Name = "lblRepDossier";
            lblRepDossier.Size = new System.Drawing.Size(194, 20);
            lblRepDossier.TabIndex = 7;
            lblRepDossier.Text = "Répertoire des dossiers :";
            lblRepDossier.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRepCommun
            // 
            lblRepCommun.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblRepCommun.Location = new System.Drawing.Point(3, 4);
            lblRepCommun.Name = "lblRepCommun";
            lblRepCommun.Size = new System.Drawing.Size(194, 20);
            lblRepCommun.TabIndex = 4;
            lblRepCommun.Text = "Répertoire des communs :";
            lblRepCommun.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnRepCommun
            // 
            btnRepCommun.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            btnRepCommun.Location = new System.Drawing.Point(441, 3);
            btnRepCommun.Name = "btnRepCommun";
            btnRepCommun.Size = new System.Drawing.Size(24, 23);
            btnRepCommun.TabIndex = 3;
            btnRepCommun.Text = "...";
            btnRepCommun.UseVisualStyleBackColor = true;
            btnRepCommun.Click += btnRep_Click;
            // 
            // btnRepDossier
            // 
            btnRepDossier.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            btnRepDossier.Location = new System.Drawing.Point(441, 32);
            btnRepDossier.Name = "btnRepDossier";
            btnRepDossier.Size = new System.Drawing.Size(24, 24);
            btnRepDossier.TabIndex = 5;
            btnRepDossier.Text = "...";
            btnRepDossier.UseVisualStyleBackColor = true;
            btnRepDossier.Click += btnRep_Click;
            // 
            // tbRepCommun
            // 
            tbRepCommun.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbRepCommun.Location = new System.Drawing.Point(203, 3);
            tbRepCommun.Name = "tbRepCommun";
            tbRepCommun.Size = new System.Drawing.Size(232, 22);
            tbRepCommun.TabIndex = 2;
            // 
            // tbRepDossier
            // 
            tbRepDossier.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbRepDossier.Location = new System.Drawing.Point(203, 33);
            tbRepDossier.Name = "tbRepDossier";
            tbRepDossier.Size = new System.Drawing.Size(232, 22);
            tbRepDossier.TabIndex = 4;
            // 
            // gbParametreService
            // 
            gbParametreService.Controls.Add(tlpParametreService);
            gbParametreService.Dock = DockStyle.Top;
            gbParametreService.Location = new System.Drawing.Point(5, 5);
            gbParametreService.Name = "gbParametreService";
            gbParametreService.Padding = new Padding(5);
            gbParametreService.Size = new System.Drawing.Size(474, 53);
            gbParametreService.TabIndex = 0;
            gbParametreService.TabStop = false;
            gbParametreService.Text = "Paramètres du service";
            // 
            // tlpParametreService
            // 
            tlpParametreService.ColumnCount = 3;
            tlpParametreService.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tlpParametreService.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 129F));
            tlpParametreService.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpParametreService.Controls.Add(lblPrefixeInstance, 1, 0);
            tlpParametreService.Controls.Add(lblNomInstance, 0, 0);
            tlpParametreService.Controls.Add(tbSuffixeInstance, 2, 0);
            tlpParametreService.Dock = DockStyle.Fill;
            tlpParametreService.Location = new System.Drawing.Point(5, 20);
            tlpParametreService.Name = "tlpParametreService";
            tlpParametreService.RowCount = 1;
            tlpParametreService.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            tlpParametreService.Size = new System.Drawing.Size(464, 28);
            tlpParametreService.TabIndex = 2;
            // 
            // lblPrefixeInstance
            // 
            lblPrefixeInstance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblPrefixeInstance.Location = new System.Drawing.Point(203, 4);
            lblPrefixeInstance.Name = "lblPrefixeInstance";
            lblPrefixeInstance.Size = new System.Drawing.Size(123, 20);
            lblPrefixeInstance.TabIndex = 2;
            lblPrefixeInstance.Text = "BRIDATOVirtuelAssistCpta_";
            lblPrefixeInstance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNomInstance
            // 
            lblNomInstance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lblNomInstance.Location = new System.Drawing.Point(3, 4);
            lblNomInstance.Name = "lblNomInstance";
            lblNomInstance.Size = new System.Drawing.Size(194, 20);
            lblNomInstance.TabIndex = 0;
            lblNomInstance.Text = "Nom de l'instance du service :";
            lblNomInstance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSuffixeInstance
            // 
            tbSuffixeInstance.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            tbSuffixeInstance.Location = new System.Drawing.Point(332, 3);
            tbSuffixeInstance.Name = "tbSuffixeInstance";
            tbSuffixeInstance.Size = new System.Drawing.Size(129, 22);
            tbSuffixeInstance.TabIndex = 1;
            // 
            // WelleTra
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 434);
            Controls.Add(pnlPrincipal);
            Description = "";
            Name = "WelleTra";
            Text = "Assistant Virtuel Comptable";
            Titre = "Configuration du service \"Assistant Virtuel Comptable\"";
            Controls.SetChildIndex(pnlPrincipal, 0);
            pnlPrincipal.ResumeLayout(false);
            gpOptions.ResumeLayout(false);
            tlpOptions.ResumeLayout(false);
            tlpOptions.PerformLayout();
            gbConnexion.ResumeLayout(false);
            tlpConnexion.ResumeLayout(false);
            tlpConnexion.PerformLayout();
            gpRepertoire.ResumeLayout(false);
            tlpRepertoire.ResumeLayout(false);
            tlpRepertoire.PerformLayout();
            gbParametreService.ResumeLayout(false);
            tlpParametreService.ResumeLayout(false);
            tlpParametreService.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
