using System;
using System.IO;
using System.Windows.Forms;

namespace BRIDATOParamService
{
    /// <summary>
    /// Fenêtre de base du paramétrage d'une instance de service : un bandeau (Titre, Description)
    /// en haut, les boutons Valider et Annuler en bas, le paramétrage propre au service entre les
    /// deux. Valider appelle ValiderParametrage ; en cas de réussite, le nom de l'instance et sa
    /// ligne de commande sont rendus au gestionnaire des services sur la sortie standard, et une
    /// suppression retire le dossier de l'instance.
    /// </summary>
    public class BRIDATOParamServiceBaseForm : Form
    {
        private readonly Label lblTitre = new Label { Dock = DockStyle.Top, Height = 25, Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold) };
        private readonly Label lblDescription = new Label { Dock = DockStyle.Fill };
        private readonly Button btnValider = new Button { Text = "Valider", Dock = DockStyle.Right, Width = 90 };
        private readonly Button btnAnnuler = new Button { Text = "Annuler", Dock = DockStyle.Right, Width = 90, DialogResult = DialogResult.Cancel };

        public BRIDATOParamServiceBaseForm()
        {
            var pnlEntete = new Panel { Dock = DockStyle.Top, Height = 50, Padding = new Padding(5) };
            pnlEntete.Controls.Add(lblDescription);
            pnlEntete.Controls.Add(lblTitre);
            var pnlBoutons = new Panel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(5) };
            pnlBoutons.Controls.Add(btnValider);
            pnlBoutons.Controls.Add(btnAnnuler);
            Controls.Add(pnlEntete);
            Controls.Add(pnlBoutons);
            AcceptButton = btnValider;
            CancelButton = btnAnnuler;
            btnValider.Click += btnValider_Click;
        }

        /// <summary>Nom de l'instance du service à installer.</summary>
        public string NomInstance { get; set; }

        /// <summary>Ligne de commande avec laquelle le service est lancé.</summary>
        public string LigneDeCommande { get; set; }

        public string Titre
        {
            get { return lblTitre.Text; }
            set { lblTitre.Text = value; }
        }

        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        /// <summary>
        /// Mono ne tient pas compte de MinimumSize quand une fenêtre AutoSize se retaille d'après
        /// ses contrôles ancrés (Dock) : la taille est ramenée ici au minimum.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }

        /// <summary>
        /// Contrôle et enregistre le paramétrage ; false laisse la fenêtre ouverte.
        /// </summary>
        protected virtual bool ValiderParametrage()
        {
            return true;
        }

        private void btnValider_Click(object sender, EventArgs e)
        {
            if (!ValiderParametrage())
                return;

            if (BRIDATOParamService.ObtenirTypeAction() == BRIDATOParamService.TypeAction.Supprimer)
            {
                string instance = BRIDATOParamService.ObtenirInstance();
                string repInstance = Path.Combine(BRIDATOParamService.ObtenirDossierService(instance.Substring(0, instance.IndexOf('_'))), instance);
                if (Directory.Exists(repInstance))
                    Directory.Delete(repInstance, true);
            }
            else
            {
                Console.WriteLine("NomInstance=" + NomInstance);
                Console.WriteLine("LigneDeCommande=" + LigneDeCommande);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
