using System;
using System.Reflection;
using System.Windows.Forms;
using BRIDATOTests.Commun;

namespace BRIDATOParamServiceTests
{
    /// <summary>
    /// Base DiaClient de test (Schema/DiaClient.sql de 003) sur le MariaDB local (bash .ci/mariadb.sh) :
    /// un collaborateur, qui se connecte avec son propre compte MySQL, et l'environnement de paie PROD
    /// sur ce serveur. Les fenêtres sont menées par leurs propres méthodes.
    /// </summary>
    static class BaseDiaClientTest
    {
        public const string Serveur = BaseDiaClientTemporaire.Serveur, MdpCollab = "mdpcollab", Environnement = "PROD";
        public static string Base, Collab;
        static BaseDiaClientTemporaire baseDia;

        public static void Creer()
        {
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            Base = "dlg_test_" + id;
            Collab = "c" + id;
            baseDia = new BaseDiaClientTemporaire(Base, nomExact: true);
            baseDia.Execute("INSERT INTO COLLAB (COL_CODE, COL_NOM) VALUES (@c, 'Test');" +
                "INSERT INTO ENVIRONNEMENT (ENV_CODE, ENV_SRVDATA_ACDPAIE) VALUES (@e, @s);", ("@c", Collab), ("@e", Environnement), ("@s", Serveur));
            // Le compte MySQL du collaborateur sert de compte système (016 RecupCompteSystem) :
            // la fenêtre de paie le contrôle sur la base "mysql" du serveur de l'environnement.
            baseDia.Execute($"CREATE USER '{Collab}'@'%' IDENTIFIED BY '{MdpCollab}'; GRANT ALL ON {Base}.* TO '{Collab}'@'%'; GRANT SELECT ON mysql.* TO '{Collab}'@'%'");
        }

        public static void Supprimer()
        {
            baseDia.Supprime();
            BaseDiaClientTemporaire.ExecuteServeur($"DROP USER IF EXISTS '{Collab}'@'%'");
        }

        /// <summary>Saisie de connexion du collaborateur dans la fenêtre.</summary>
        public static void SaisirConnexion(Form f)
        {
            Champ<TextBox>(f, "tbCodeCollab").Text = Collab;
            Champ<TextBox>(f, "tbMotDePasse").Text = MdpCollab;
            Champ<TextBox>(f, "tbServeur").Text = Serveur;
            Champ<TextBox>(f, "tbBase").Text = Base;
        }

        public static T Champ<T>(Form f, string nom) =>
            (T)f.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);

        /// <summary>Clic sur le bouton Valider de la fenêtre de base.</summary>
        public static void Valider(Form f) =>
            typeof(BRIDATOParamService.BRIDATOParamServiceBaseForm).GetMethod("btnValider_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { null, EventArgs.Empty });
    }
}
