namespace DaldaRa
{
    partial class DaldaRa
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DaldaRa));
            this.pnlPrincipal = new System.Windows.Forms.Panel();
            this.gbOptionsCachees = new System.Windows.Forms.GroupBox();
            this.tlpOptionsCachees = new System.Windows.Forms.TableLayoutPanel();
            this.cbBloquerMAJ = new System.Windows.Forms.CheckBox();
            this.gpOptions = new System.Windows.Forms.GroupBox();
            this.tlpOptions = new System.Windows.Forms.TableLayoutPanel();
            this.cbTracerSimulation = new System.Windows.Forms.CheckBox();
            this.cbTracerBoucle = new System.Windows.Forms.CheckBox();
            this.gpParametreBRIDATOPaie = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelEnvironnement = new System.Windows.Forms.TableLayoutPanel();
            this.lblSrvDossiers = new System.Windows.Forms.Label();
            this.comboBoxEnvironnement = new System.Windows.Forms.ComboBox();
            this.gbParametreDiaClient = new System.Windows.Forms.GroupBox();
            this.tlpConnexion = new System.Windows.Forms.TableLayoutPanel();
            this.lbTestConnection = new System.Windows.Forms.LinkLabel();
            this.lblCodeCollab = new System.Windows.Forms.Label();
            this.tbCodeCollab = new System.Windows.Forms.TextBox();
            this.lblMdp = new System.Windows.Forms.Label();
            this.tbMotDePasse = new System.Windows.Forms.TextBox();
            this.lblServeur = new System.Windows.Forms.Label();
            this.tbServeur = new System.Windows.Forms.TextBox();
            this.lblBase = new System.Windows.Forms.Label();
            this.tbBase = new System.Windows.Forms.TextBox();
            this.gbParametreService = new System.Windows.Forms.GroupBox();
            this.tlpParametreService = new System.Windows.Forms.TableLayoutPanel();
            this.lblServeurService = new System.Windows.Forms.Label();
            this.lblNomService = new System.Windows.Forms.Label();
            this.lbPrefixNomService = new System.Windows.Forms.Label();
            this.tbServeurService = new System.Windows.Forms.TextBox();
            this.tbNomService = new System.Windows.Forms.TextBox();
            this.buttonSrvDefaut = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlPrincipal.SuspendLayout();
            this.gbOptionsCachees.SuspendLayout();
            this.tlpOptionsCachees.SuspendLayout();
            this.gpOptions.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            this.gpParametreBRIDATOPaie.SuspendLayout();
            this.tableLayoutPanelEnvironnement.SuspendLayout();
            this.gbParametreDiaClient.SuspendLayout();
            this.tlpConnexion.SuspendLayout();
            this.gbParametreService.SuspendLayout();
            this.tlpParametreService.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.AutoSize = true;
            this.pnlPrincipal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPrincipal.Controls.Add(this.gbOptionsCachees);
            this.pnlPrincipal.Controls.Add(this.gpOptions);
            this.pnlPrincipal.Controls.Add(this.gpParametreBRIDATOPaie);
            this.pnlPrincipal.Controls.Add(this.gbParametreDiaClient);
            this.pnlPrincipal.Controls.Add(this.gbParametreService);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(0, 50);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Padding = new System.Windows.Forms.Padding(5);
            this.pnlPrincipal.Size = new System.Drawing.Size(509, 410);
            this.pnlPrincipal.TabIndex = 2;
            // 
            // gbOptionsCachees
            // 
            this.gbOptionsCachees.Controls.Add(this.tlpOptionsCachees);
            this.gbOptionsCachees.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbOptionsCachees.Location = new System.Drawing.Point(5, 345);
            this.gbOptionsCachees.Name = "gbOptionsCachees";
            this.gbOptionsCachees.Size = new System.Drawing.Size(499, 45);
            this.gbOptionsCachees.TabIndex = 4;
            this.gbOptionsCachees.TabStop = false;
            this.gbOptionsCachees.Text = "Options supplémentaires";
            this.gbOptionsCachees.Visible = false;
            // 
            // tlpOptionsCachees
            // 
            this.tlpOptionsCachees.ColumnCount = 3;
            this.tlpOptionsCachees.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOptionsCachees.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOptionsCachees.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOptionsCachees.Controls.Add(this.cbBloquerMAJ, 0, 0);
            this.tlpOptionsCachees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptionsCachees.Location = new System.Drawing.Point(3, 18);
            this.tlpOptionsCachees.Name = "tlpOptionsCachees";
            this.tlpOptionsCachees.RowCount = 1;
            this.tlpOptionsCachees.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOptionsCachees.Size = new System.Drawing.Size(493, 24);
            this.tlpOptionsCachees.TabIndex = 0;
            // 
            // cbBloquerMAJ
            // 
            this.cbBloquerMAJ.AutoSize = true;
            this.cbBloquerMAJ.Cursor = System.Windows.Forms.Cursors.Default;
            this.cbBloquerMAJ.Location = new System.Drawing.Point(3, 3);
            this.cbBloquerMAJ.Name = "cbBloquerMAJ";
            this.cbBloquerMAJ.Size = new System.Drawing.Size(147, 17);
            this.cbBloquerMAJ.TabIndex = 10;
            this.cbBloquerMAJ.Text = "Bloquer les mises à jour";
            this.cbBloquerMAJ.UseVisualStyleBackColor = true;
            // 
            // gpOptions
            // 
            this.gpOptions.Controls.Add(this.tlpOptions);
            this.gpOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpOptions.Location = new System.Drawing.Point(5, 303);
            this.gpOptions.Name = "gpOptions";
            this.gpOptions.Size = new System.Drawing.Size(499, 42);
            this.gpOptions.TabIndex = 3;
            this.gpOptions.TabStop = false;
            this.gpOptions.Text = "Options";
            // 
            // tlpOptions
            // 
            this.tlpOptions.ColumnCount = 3;
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOptions.Controls.Add(this.cbTracerSimulation, 0, 0);
            this.tlpOptions.Controls.Add(this.cbTracerBoucle, 1, 0);
            this.tlpOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOptions.Location = new System.Drawing.Point(3, 18);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 1;
            this.tlpOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOptions.Size = new System.Drawing.Size(493, 21);
            this.tlpOptions.TabIndex = 0;
            // 
            // cbTracerSimulation
            // 
            this.cbTracerSimulation.AutoSize = true;
            this.cbTracerSimulation.Location = new System.Drawing.Point(3, 3);
            this.cbTracerSimulation.Name = "cbTracerSimulation";
            this.cbTracerSimulation.Size = new System.Drawing.Size(114, 15);
            this.cbTracerSimulation.TabIndex = 10;
            this.cbTracerSimulation.Text = "Tracer Simulation";
            this.cbTracerSimulation.UseVisualStyleBackColor = true;
            // 
            // cbTracerBoucle
            // 
            this.cbTracerBoucle.AutoSize = true;
            this.cbTracerBoucle.Location = new System.Drawing.Point(167, 3);
            this.cbTracerBoucle.Name = "cbTracerBoucle";
            this.cbTracerBoucle.Size = new System.Drawing.Size(93, 15);
            this.cbTracerBoucle.TabIndex = 11;
            this.cbTracerBoucle.Text = "Tracer Boucle";
            this.cbTracerBoucle.UseVisualStyleBackColor = true;
            // 
            // gpParametreBRIDATOPaie
            // 
            this.gpParametreBRIDATOPaie.Controls.Add(this.tableLayoutPanelEnvironnement);
            this.gpParametreBRIDATOPaie.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpParametreBRIDATOPaie.Location = new System.Drawing.Point(5, 250);
            this.gpParametreBRIDATOPaie.Name = "gpParametreBRIDATOPaie";
            this.gpParametreBRIDATOPaie.Padding = new System.Windows.Forms.Padding(5);
            this.gpParametreBRIDATOPaie.Size = new System.Drawing.Size(499, 53);
            this.gpParametreBRIDATOPaie.TabIndex = 3;
            this.gpParametreBRIDATOPaie.TabStop = false;
            this.gpParametreBRIDATOPaie.Text = "Paramètres de connexion BRIDATOPaie";
            // 
            // tableLayoutPanelEnvironnement
            // 
            this.tableLayoutPanelEnvironnement.ColumnCount = 2;
            this.tableLayoutPanelEnvironnement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelEnvironnement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 289F));
            this.tableLayoutPanelEnvironnement.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEnvironnement.Controls.Add(this.lblSrvDossiers, 0, 0);
            this.tableLayoutPanelEnvironnement.Controls.Add(this.comboBoxEnvironnement, 1, 0);
            this.tableLayoutPanelEnvironnement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEnvironnement.Location = new System.Drawing.Point(5, 20);
            this.tableLayoutPanelEnvironnement.Name = "tableLayoutPanelEnvironnement";
            this.tableLayoutPanelEnvironnement.RowCount = 2;
            this.tableLayoutPanelEnvironnement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelEnvironnement.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEnvironnement.Size = new System.Drawing.Size(489, 28);
            this.tableLayoutPanelEnvironnement.TabIndex = 3;
            // 
            // lblSrvDossiers
            // 
            this.lblSrvDossiers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSrvDossiers.Location = new System.Drawing.Point(3, 5);
            this.lblSrvDossiers.Name = "lblSrvDossiers";
            this.lblSrvDossiers.Size = new System.Drawing.Size(194, 20);
            this.lblSrvDossiers.TabIndex = 0;
            this.lblSrvDossiers.Text = "Environnement :";
            this.lblSrvDossiers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBoxEnvironnement
            // 
            this.comboBoxEnvironnement.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.comboBoxEnvironnement.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnvironnement.FormattingEnabled = true;
            this.comboBoxEnvironnement.Location = new System.Drawing.Point(203, 3);
            this.comboBoxEnvironnement.Name = "comboBoxEnvironnement";
            this.comboBoxEnvironnement.Size = new System.Drawing.Size(258, 21);
            this.comboBoxEnvironnement.TabIndex = 2;
            this.comboBoxEnvironnement.Click += new System.EventHandler(this.comboBoxEnvironnement_Click);
            // 
            // gbParametreDiaClient
            // 
            this.gbParametreDiaClient.Controls.Add(this.tlpConnexion);
            this.gbParametreDiaClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbParametreDiaClient.Location = new System.Drawing.Point(5, 90);
            this.gbParametreDiaClient.Name = "gbParametreDiaClient";
            this.gbParametreDiaClient.Size = new System.Drawing.Size(499, 160);
            this.gbParametreDiaClient.TabIndex = 2;
            this.gbParametreDiaClient.TabStop = false;
            this.gbParametreDiaClient.Text = "Paramètres de connexion DiaClient";
            // 
            // tlpConnexion
            // 
            this.tlpConnexion.ColumnCount = 2;
            this.tlpConnexion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpConnexion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnexion.Controls.Add(this.lbTestConnection, 0, 4);
            this.tlpConnexion.Controls.Add(this.lblCodeCollab, 0, 0);
            this.tlpConnexion.Controls.Add(this.tbCodeCollab, 1, 0);
            this.tlpConnexion.Controls.Add(this.lblMdp, 0, 1);
            this.tlpConnexion.Controls.Add(this.tbMotDePasse, 1, 1);
            this.tlpConnexion.Controls.Add(this.lblServeur, 0, 2);
            this.tlpConnexion.Controls.Add(this.tbServeur, 1, 2);
            this.tlpConnexion.Controls.Add(this.lblBase, 0, 3);
            this.tlpConnexion.Controls.Add(this.tbBase, 1, 3);
            this.tlpConnexion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpConnexion.Location = new System.Drawing.Point(3, 18);
            this.tlpConnexion.Name = "tlpConnexion";
            this.tlpConnexion.RowCount = 5;
            this.tlpConnexion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpConnexion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpConnexion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpConnexion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpConnexion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpConnexion.Size = new System.Drawing.Size(493, 139);
            this.tlpConnexion.TabIndex = 1;
            // 
            // lbTestConnection
            // 
            this.lbTestConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTestConnection.AutoSize = true;
            this.tlpConnexion.SetColumnSpan(this.lbTestConnection, 2);
            this.lbTestConnection.Location = new System.Drawing.Point(3, 117);
            this.lbTestConnection.Name = "lbTestConnection";
            this.lbTestConnection.Size = new System.Drawing.Size(487, 13);
            this.lbTestConnection.TabIndex = 10;
            this.lbTestConnection.TabStop = true;
            this.lbTestConnection.Text = "Tester la connexion à la base de données";
            this.lbTestConnection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbTestConnection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbTestConnection_LinkClicked);
            // 
            // lblCodeCollab
            // 
            this.lblCodeCollab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCodeCollab.Location = new System.Drawing.Point(3, 3);
            this.lblCodeCollab.Name = "lblCodeCollab";
            this.lblCodeCollab.Size = new System.Drawing.Size(194, 20);
            this.lblCodeCollab.TabIndex = 0;
            this.lblCodeCollab.Text = "Code collaborateur :";
            this.lblCodeCollab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCodeCollab
            // 
            this.tbCodeCollab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCodeCollab.Location = new System.Drawing.Point(203, 3);
            this.tbCodeCollab.Name = "tbCodeCollab";
            this.tbCodeCollab.Size = new System.Drawing.Size(287, 22);
            this.tbCodeCollab.TabIndex = 6;
            // 
            // lblMdp
            // 
            this.lblMdp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMdp.Location = new System.Drawing.Point(3, 30);
            this.lblMdp.Name = "lblMdp";
            this.lblMdp.Size = new System.Drawing.Size(194, 20);
            this.lblMdp.TabIndex = 2;
            this.lblMdp.Text = "Mot de passe :";
            this.lblMdp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbMotDePasse
            // 
            this.tbMotDePasse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMotDePasse.Location = new System.Drawing.Point(203, 30);
            this.tbMotDePasse.Name = "tbMotDePasse";
            this.tbMotDePasse.PasswordChar = '*';
            this.tbMotDePasse.Size = new System.Drawing.Size(287, 22);
            this.tbMotDePasse.TabIndex = 7;
            this.tbMotDePasse.UseSystemPasswordChar = true;
            // 
            // lblServeur
            // 
            this.lblServeur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServeur.Location = new System.Drawing.Point(3, 57);
            this.lblServeur.Name = "lblServeur";
            this.lblServeur.Size = new System.Drawing.Size(194, 20);
            this.lblServeur.TabIndex = 4;
            this.lblServeur.Text = "Serveur :";
            this.lblServeur.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbServeur
            // 
            this.tbServeur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbServeur.Location = new System.Drawing.Point(203, 57);
            this.tbServeur.Name = "tbServeur";
            this.tbServeur.Size = new System.Drawing.Size(287, 22);
            this.tbServeur.TabIndex = 8;
            // 
            // lblBase
            // 
            this.lblBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBase.Location = new System.Drawing.Point(3, 84);
            this.lblBase.Name = "lblBase";
            this.lblBase.Size = new System.Drawing.Size(194, 20);
            this.lblBase.TabIndex = 6;
            this.lblBase.Text = "Base :";
            this.lblBase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbBase
            // 
            this.tbBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBase.Location = new System.Drawing.Point(203, 84);
            this.tbBase.Name = "tbBase";
            this.tbBase.Size = new System.Drawing.Size(287, 22);
            this.tbBase.TabIndex = 9;
            // 
            // gbParametreService
            // 
            this.gbParametreService.Controls.Add(this.tlpParametreService);
            this.gbParametreService.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbParametreService.Location = new System.Drawing.Point(5, 5);
            this.gbParametreService.Name = "gbParametreService";
            this.gbParametreService.Padding = new System.Windows.Forms.Padding(5);
            this.gbParametreService.Size = new System.Drawing.Size(499, 85);
            this.gbParametreService.TabIndex = 0;
            this.gbParametreService.TabStop = false;
            this.gbParametreService.Text = "Paramètres du service";
            // 
            // tlpParametreService
            // 
            this.tlpParametreService.ColumnCount = 4;
            this.tlpParametreService.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpParametreService.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpParametreService.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpParametreService.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlpParametreService.Controls.Add(this.lblServeurService, 0, 1);
            this.tlpParametreService.Controls.Add(this.lblNomService, 0, 0);
            this.tlpParametreService.Controls.Add(this.tbServeurService, 1, 1);
            this.tlpParametreService.Controls.Add(this.lbPrefixNomService, 1, 0);
            this.tlpParametreService.Controls.Add(this.tbNomService, 2, 0);
            this.tlpParametreService.Controls.Add(this.buttonSrvDefaut, 3, 1);
            this.tlpParametreService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpParametreService.Location = new System.Drawing.Point(5, 20);
            this.tlpParametreService.Name = "tlpParametreService";
            this.tlpParametreService.RowCount = 2;
            this.tlpParametreService.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpParametreService.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
            this.tlpParametreService.Size = new System.Drawing.Size(489, 60);
            this.tlpParametreService.TabIndex = 2;
            // 
            // lblServeurService
            // 
            this.lblServeurService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServeurService.Location = new System.Drawing.Point(3, 35);
            this.lblServeurService.Name = "lblServeurService";
            this.lblServeurService.Size = new System.Drawing.Size(194, 20);
            this.lblServeurService.TabIndex = 0;
            this.lblServeurService.Text = "Serveur :";
            this.lblServeurService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNomService
            // 
            this.lblNomService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNomService.Location = new System.Drawing.Point(3, 5);
            this.lblNomService.Name = "lblNomService";
            this.lblNomService.Size = new System.Drawing.Size(194, 20);
            this.lblNomService.TabIndex = 2;
            this.lblNomService.Text = "Nom de l\'instance :";
            this.lblNomService.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbServeurService
            // 
            this.tbServeurService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpParametreService.SetColumnSpan(this.tbServeurService, 2);
            this.tbServeurService.Location = new System.Drawing.Point(203, 34);
            this.tbServeurService.Name = "tbServeurService";
            this.tbServeurService.Size = new System.Drawing.Size(202, 22);
            this.tbServeurService.TabIndex = 1;
            this.tbServeurService.Text = ":7000";
            this.toolTip1.SetToolTip(this.tbServeurService, "Indiquer l\'IP ou nom d\'hôte de la machine.");
            // 
            // lbPrefixNomService
            // 
            this.lbPrefixNomService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPrefixNomService.Location = new System.Drawing.Point(203, 5);
            this.lbPrefixNomService.Name = "lbPrefixNomService";
            this.lbPrefixNomService.Size = new System.Drawing.Size(94, 20);
            this.lbPrefixNomService.TabIndex = 4;
            this.lbPrefixNomService.Text = "BRIDATOPaieService_";
            this.lbPrefixNomService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbNomService
            // 
            this.tbNomService.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tlpParametreService.SetColumnSpan(this.tbNomService, 2);
            this.tbNomService.Location = new System.Drawing.Point(303, 4);
            this.tbNomService.Name = "tbNomService";
            this.tbNomService.Size = new System.Drawing.Size(183, 22);
            this.tbNomService.TabIndex = 5;
            // 
            // buttonSrvDefaut
            // 
            this.buttonSrvDefaut.Location = new System.Drawing.Point(411, 33);
            this.buttonSrvDefaut.Name = "buttonSrvDefaut";
            this.buttonSrvDefaut.Size = new System.Drawing.Size(75, 23);
            this.buttonSrvDefaut.TabIndex = 6;
            this.buttonSrvDefaut.Text = "Défaut";
            this.buttonSrvDefaut.UseVisualStyleBackColor = true;
            this.buttonSrvDefaut.Click += new System.EventHandler(this.buttonSrvDefaut_Click);
            // 
            // DaldaRa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(509, 500);
            this.Controls.Add(this.pnlPrincipal);
            this.Description = "";
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(500, 445);
            this.Name = "DaldaRa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Service de calcul de bulletins de paie et DSN";
            this.Titre = "Configuration du service \"BRIDATOPaie\"";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DaldaRa_KeyDown);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.pnlPrincipal.ResumeLayout(false);
            this.gbOptionsCachees.ResumeLayout(false);
            this.tlpOptionsCachees.ResumeLayout(false);
            this.tlpOptionsCachees.PerformLayout();
            this.gpOptions.ResumeLayout(false);
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            this.gpParametreBRIDATOPaie.ResumeLayout(false);
            this.tableLayoutPanelEnvironnement.ResumeLayout(false);
            this.gbParametreDiaClient.ResumeLayout(false);
            this.tlpConnexion.ResumeLayout(false);
            this.tlpConnexion.PerformLayout();
            this.gbParametreService.ResumeLayout(false);
            this.tlpParametreService.ResumeLayout(false);
            this.tlpParametreService.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlPrincipal;
        private System.Windows.Forms.GroupBox gbParametreService;
        private System.Windows.Forms.TableLayoutPanel tlpParametreService;
        private System.Windows.Forms.Label lblServeurService;
        private System.Windows.Forms.GroupBox gpParametreBRIDATOPaie;
        private System.Windows.Forms.GroupBox gbParametreDiaClient;
        private System.Windows.Forms.TableLayoutPanel tlpConnexion;
        private System.Windows.Forms.Label lblCodeCollab;
        private System.Windows.Forms.TextBox tbCodeCollab;
        private System.Windows.Forms.Label lblMdp;
        private System.Windows.Forms.TextBox tbMotDePasse;
        private System.Windows.Forms.Label lblServeur;
        private System.Windows.Forms.TextBox tbServeur;
        private System.Windows.Forms.Label lblBase;
        private System.Windows.Forms.TextBox tbBase;
        private System.Windows.Forms.GroupBox gpOptions;
        private System.Windows.Forms.TableLayoutPanel tlpOptions;
        private System.Windows.Forms.CheckBox cbTracerSimulation;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.TextBox tbServeurService;
        private System.Windows.Forms.LinkLabel lbTestConnection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEnvironnement;
        private System.Windows.Forms.Label lblSrvDossiers;
        private System.Windows.Forms.CheckBox cbTracerBoucle;
        private System.Windows.Forms.GroupBox gbOptionsCachees;
        private System.Windows.Forms.TableLayoutPanel tlpOptionsCachees;
        private System.Windows.Forms.CheckBox cbBloquerMAJ;
        private System.Windows.Forms.ComboBox comboBoxEnvironnement;
        private System.Windows.Forms.Label lblNomService;
        private System.Windows.Forms.Label lbPrefixNomService;
        private System.Windows.Forms.TextBox tbNomService;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonSrvDefaut;
    }
}
