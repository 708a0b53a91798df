/*
 * Installer marked with RunInstaller(true); its designer part registers the service under the
 * NetworkService account.
 */
using System.ComponentModel;

namespace Bridato.PaieExpert.WindowsService
{
    /// <summary>
    /// Gestion de l'installation
    /// /// </summary>
    [RunInstaller(true)]
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }

    }
}
