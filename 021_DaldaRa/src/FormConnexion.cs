using System.Windows.Forms;

namespace DaldaRa
{
    /// <summary>
    /// Connexion administrateur au serveur des données de paie.
    /// </summary>
    public class FormConnexion : Form
    {
        private readonly TextBox tbUtilisateur = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox tbMdp = new TextBox { Dock = DockStyle.Top, UseSystemPasswordChar = true };

        public FormConnexion()
        {
            Text = "Connexion administrateur";
            ClientSize = new System.Drawing.Size(300, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var btnAnnuler = new Button { Text = "Annuler", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Docked controls added later are laid out first at the outer edge. Adding them
            // bottom-up gives, from the top: user label, user box, password label, password box.
            Controls.Add(tbMdp);
            Controls.Add(new Label { Text = "Mot de passe :", Dock = DockStyle.Top });
            Controls.Add(tbUtilisateur);
            Controls.Add(new Label { Text = "Utilisateur :", Dock = DockStyle.Top });
            Controls.Add(btnOk);
            Controls.Add(btnAnnuler);
            // Enter and Escape close the form through the buttons' DialogResult.
            AcceptButton = btnOk;
            CancelButton = btnAnnuler;
        }

        public string Utilisateur => tbUtilisateur.Text;

        public string Mdp => tbMdp.Text;
    }
}
