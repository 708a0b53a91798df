/*
 * Tests several DiaClient business classes against one temporary database created once for the
 * class: email templates and sending, mail merge, web sessions, logo export, web-user
 * administration, and licence checks on connect. The base holds a cabinet and one dossier address,
 * whose ADR_ID is kept for Connexion. Execute and Scalaire wrap the shared base, and each
 * Connexion call opens a new connection on that dossier. Rows added by a test stay in the base, so
 * tests that add settings the others would read remove them again, either before inserting or in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientMetierTests
{
    /// <summary>
    /// Base DiaClient créée à partir de 003 Schema/DiaClient.sql sur le MariaDB local
    /// (bash .ci/mariadb.sh), ouverte par la connexion système de 016 sur un dossier.
    /// </summary>
    [TestClass]
    public class BRIDATOMetierDiaClientTest
    {
        /// <summary>
        /// Shared by all tests; created in ClassInitialize and dropped in ClassCleanup.
        /// </summary>
        static BaseDiaClientTemporaire baseDia;
        static long idDossier;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            baseDia = new BaseDiaClientTemporaire("diaclient_metier");
            Execute("INSERT INTO SOCIETE (SOC_CODE, SOC_NOM) VALUES ('CAB', 'Cabinet Durand')");
            Execute("INSERT INTO ADRESSE (ADR_CODE, ADR_NOM, ADR_EMAIL, SOC_CODE) VALUES ('DUPONT', 'Dupont SARL', 'contact@dupont.fr', 'CAB')");
            // ADR_ID is not set by the insert, so it is read back for ConnexionDossier.
            idDossier = Convert.ToInt64(Scalaire("SELECT ADR_ID FROM ADRESSE WHERE ADR_CODE='DUPONT'"));
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            baseDia.Supprime();
        }

        static void Execute(string sql) => baseDia.Execute(sql);

        static object Scalaire(string sql) => baseDia.Scalaire(sql);

        static BRIDATOBddDiaClientCnx Connexion() => baseDia.ConnexionDossier(idDossier);


        [TestMethod]
        public void Email_ModeleDuDossierFusionneEtEnvoyeParLeServeurSmtp()
        {
            // Port 0 lets the system choose a free port, which is then read back and stored as the
            // SMTP PORT parameter, so the mail reaches this listener.
            var ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            int port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
            // Any SMTP rows already present are removed, so the three inserted here are the only
            // SMTP settings read.
            Execute("DELETE FROM PARAMETRE WHERE PAR_SECTION='SMTP'");
            Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('SMTP', 'SERVEUR', '127.0.0.1'), ('SMTP', 'PORT', '" + port + "'), ('SMTP', 'EXPEDITEUR', 'cabinet@durand.fr')");
            // The subject and body use @TABLE.COLUMN@ tags that the merge fills from the dossier
            // address and its cabinet.
            Execute("INSERT INTO MODELE_EMAIL_MEM (MEM_I_TYPE, MEM_CODE, MEM_DESCRIPTION, MEM_MEMO_OBJET, MEM_MEMO_CORPS) VALUES ("
                + (int)BRIDATOEnumModeleEmail._DOSSIER_RESET_MDP + ", 'DEFAUT', 'Mot de passe', 'Votre acces @ADRESSE.ADR_NOM@', '<p>Bonjour @ADRESSE.ADR_NOM@ (@SOCIETE.SOC_NOM@)</p>')");
            // Started before the send so the connection is accepted. Its result is the list of
            // received protocol lines, joined below.
            var recu = PuitsSmtp.Puits(ecoute);

            var cnx = Connexion();
            var metierEmail = new BRIDATOMetierEmail(cnx);
            Assert.IsNotNull(metierEmail.RecupererModeleEmail(BRIDATOEnumModeleEmail._DOSSIER_RESET_MDP));
            // The template must be retrieved, then merged with the current address, before it is
            // sent to that address's email.
            metierEmail.FusionnerEmail(cnx.adresseEnCours);
            metierEmail.PreparerEtEnvoyerEmail(new[] { cnx.adresseEnCours.sEmail });

            // The 10-second bound makes a mail that is never sent fail the test instead of hanging
            // it.
            Assert.IsTrue(recu.Wait(10000));
            ecoute.Stop();
            string texte = string.Join("\n", recu.Result);
            StringAssert.Contains(texte, "MAIL FROM:<cabinet@durand.fr>");
            StringAssert.Contains(texte, "RCPT TO:<contact@dupont.fr>");
            StringAssert.Contains(texte, "Subject: Votre acces Dupont SARL");
            // SOC_NOM is resolved through the address's SOC_CODE, which links it to the cabinet
            // row.
            StringAssert.Contains(texte, "Bonjour Dupont SARL (Cabinet Durand)");
        }

        [TestMethod]
        public void Fusion_CorrespondantDestinataireSansEcraserLeCorrespondantDuDossier()
        {
            Execute("INSERT INTO CORRESP (COR_NOM) VALUES ('Martin')");
            // Links the correspondent to the dossier as Responsable through ADR_COR.
            Execute("INSERT INTO ADR_COR (ADR_ID, COR_ID, AC_I_TYPE) SELECT " + idDossier + ", COR_ID, " + (int)BRIDATOEnumTypeCorrespondant.Responsable + " FROM CORRESP WHERE COR_NOM='Martin'");
            var fusion = new BRIDATOMetierFusion(Connexion());
            fusion.setAdresse(idDossier);

            // Called after setAdresse; the recipient must not replace the dossier's own
            // correspondent.
            fusion.setDestinataire(new BRIDATOEnrCorresp { sNom = "Leroy" });

            // CORRESP resolves to the recipient, while CORRESP_N1 keeps the dossier's
            // correspondent.
            Assert.AreEqual("Leroy / Martin", fusion.fusionne("@CORRESP.COR_NOM@ / @CORRESP_N1.COR_NOM@"));
            // Balises d'en-tête et de pied de page : seul le préfixe est ôté.
            Assert.AreEqual("Dupont SARL / Martin", fusion.fusionne("@ET_ADRESSE.ADR_NOM@ / @PP_CORRESP_N1.COR_NOM@"));
        }

        [TestMethod]
        public void Email_ModeleDuCabinetSauveRemplaceLePredefiniJusquaLaReinitialisation()
        {
            var type = BRIDATOEnumModeleEmail._USER_NEW_ACCOUNT;
            // Inserts the predefined template for this type under code DEFAUT.
            Execute("INSERT INTO MODELE_EMAIL_MEM (MEM_I_TYPE, MEM_CODE, MEM_DESCRIPTION, MEM_MEMO_OBJET, MEM_MEMO_CORPS) VALUES ("
                + (int)type + ", 'DEFAUT', 'Nouveau compte', 'Bienvenue', 'Texte prédéfini')");
            var metierEmail = new BRIDATOMetierEmail(Connexion());

            var modele = metierEmail.RecupererModeleEmail(type);
            Assert.AreEqual("Texte prédéfini", modele.sCorps);
            // The family follows from the type: _USER_NEW_ACCOUNT falls in _UTILISATEUR.
            Assert.AreEqual(BRIDATOEnumModeleEmailFamille._UTILISATEUR, modele.famille);

            modele.sCorps = "Texte du cabinet";
            // Saving a predefined template creates a new cabinet row with a new id, and leaves the
            // predefined row as it was.
            var sauve = metierEmail.SauvegarderModeleEmail(modele);
            Assert.IsTrue(sauve.idId > 0 && sauve.idId != modele.idId, "le prédéfini est copié, pas modifié");
            Assert.AreEqual("Texte du cabinet", metierEmail.RecupererModeleEmail(type).sCorps);
            // The default lookup still returns the predefined text while the cabinet copy is in
            // force.
            Assert.AreEqual("Texte prédéfini", metierEmail.RecupererModeleEmailDefaut(type).sCorps);
            Assert.IsTrue(metierEmail.RecupererModelesEmailsWeb().Any(T => T.iType == (int)type && T.sCorps == "Texte du cabinet"));

            // Reinitialising returns the predefined text and removes the cabinet copy, so only one
            // row of this type remains.
            Assert.AreEqual("Texte prédéfini", metierEmail.ReinitialiserModeleEmail(type).sCorps);
            Assert.AreEqual("Texte prédéfini", metierEmail.RecupererModeleEmail(type).sCorps);
            Assert.AreEqual(1L, Convert.ToInt64(Scalaire("SELECT COUNT(*) FROM MODELE_EMAIL_MEM WHERE MEM_I_TYPE=" + (int)type)));
        }

        [TestMethod]
        public void SessionWeb_VariablesDeLaSessionPuisEpurationDesAnciennes()
        {
            var cnx = Connexion();
            var collab = new BRIDATOEnrCollab { sCode = "C1", sEmail = "c1@durand.fr" };
            var sessionWeb = new BRIDATOMetierSessionWeb(cnx);
            // Returns the UUID of a new identity; its APPLI variable starts as COMPTA.
            string uuid = sessionWeb.GenererJetonIdentification(collab, new Dictionary<string, string> { { "APPLI", "COMPTA" } });
            var identity = sessionWeb.getIdentityFromUUID(uuid);
            Assert.IsNotNull(identity);
            Assert.AreEqual((int)BRIDATOEnumTypeConnexion.Collaborateur, identity.iMode);
            // Replaces APPLI with GED and adds COL_CODE from the collaborator.
            sessionWeb.creerVariablesSessionDossier(identity, new Dictionary<string, string> { { "APPLI", "GED" } }, cnx.adresseEnCours);
            Assert.AreEqual("GED", Scalaire("SELECT WIDV_VALEUR FROM WEB_IDENTITY_VARS WHERE WIDV_NOM='APPLI' AND WID_ID=" + identity.idId));
            Assert.AreEqual("C1", Scalaire("SELECT WIDV_VALEUR FROM WEB_IDENTITY_VARS WHERE WIDV_NOM='COL_CODE' AND WID_ID=" + identity.idId));

            // Une session d'hier est épurée, un lien de réinitialisation d'hier est gardé.
            string lien = new BRIDATOMetierSessionWeb(cnx).GenererJetonIdentification(collab, null);
            // Every identity gets an old date in the column's ddMMyyyy text form, so both sessions
            // count as old.
            Execute("UPDATE WEB_IDENTITY SET WID_DATE='01012000'");
            // Only the link token is marked Temporaire, which is what spares it from the purge.
            Execute("UPDATE WEB_IDENTITY_VARS SET WIDV_VALEUR='Temporaire' WHERE WIDV_NOM='MODE_JETON' AND WID_ID=(SELECT WID_ID FROM WEB_IDENTITY WHERE WID_UUID='" + lien + "')");
            // EpureSession returns the number of sessions removed: only the first one.
            Assert.AreEqual(1, BRIDATOMetieriIxviNex.EpureSession(cnx));
            Assert.IsNull(sessionWeb.getIdentityFromUUID(uuid));
            Assert.IsNotNull(sessionWeb.getIdentityFromUUID(lien));
            // The purged session's variables are removed along with it.
            Assert.AreEqual(0L, Convert.ToInt64(Scalaire("SELECT COUNT(*) FROM WEB_IDENTITY_VARS WHERE WID_ID=" + identity.idId)));
        }

        [TestMethod]
        public void IxviNex_LogoDuCabinetLuDansSaSociete()
        {
            var logo = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            // The bytes are passed as a parameter and stored in the cabinet's SOC_BLOB_ISUITE
            // column.
            baseDia.Execute("UPDATE SOCIETE SET SOC_BLOB_ISUITE=@logo WHERE SOC_CODE='CAB'", ("@logo", logo));
            var cnx = Connexion();
            string url = new BRIDATOMetieriIxviNex(cnx).RecupererLogoCabinet("CAB");
            // The blob is written under Temp/<GenererIdentifiantBase>/<cabinet code>.png, and that
            // path is returned relative to the application base directory.
            Assert.AreEqual("Temp/" + cnx.GenererIdentifiantBase() + "/CAB.png", url);
            // The written file holds exactly the stored bytes.
            CollectionAssert.AreEqual(logo, File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url)));
        }

        [TestMethod]
        public void IAdmin_UtilisateurAjouteAuDossierAvecSesOptionsPuisSupprime()
        {
            var cnx = Connexion();
            var iadmin = new BRIDATOMetierIAdmin(cnx);
            var utilisateur = iadmin.AjouterUtilisateur(new BRIDATOEnrWebuser_isuite { sEmail = "paul@dupont.fr", sNom = "Martin", sPrenom = "Paul" },
                cnx.adresseEnCours, new List<int> { (int)BRIDATOEnumOptionWeb._OPTION_IGED, (int)BRIDATOEnumOptionWeb._OPTION_IPREPAIE_MOINS_DE_50 }, false);

            Assert.AreEqual("paul@dupont.fr", utilisateur.sEmail);
            // Les options iPaie vont ensemble : 6 donne 5, 6 et 7.
            CollectionAssert.AreEquivalent(new[] { 2, 5, 6, 7 }, utilisateur.Options.Keys.ToArray());
            // Looks the user up by email among the current dossier's users.
            Assert.IsTrue(iadmin.IsUtilisateurDossierCourant("paul@dupont.fr", out _));
            // Adding the same email a second time throws BRIDATOException.
            Assert.ThrowsException<BRIDATO.Util.BRIDATOException>(() => iadmin.AjouterUtilisateur(new BRIDATOEnrWebuser_isuite { sEmail = "paul@dupont.fr" }, cnx.adresseEnCours, null, false));

            Assert.IsTrue(iadmin.SupprimerUtilisateur(utilisateur, cnx.adresseEnCours));
            Assert.IsNull(iadmin.RecupererUtilisateur("paul@dupont.fr"));
            // The count covers the whole table, so deleting the user also removed its
            // affectations.
            Assert.AreEqual(0L, Convert.ToInt64(Scalaire("SELECT COUNT(*) FROM WEBUSER_AFFECTATION")));
        }

        [TestMethod]
        public void Connexion_CleDeLicenceRefuseeFermeLaConnexionSansCollaborateur()
        {
            Execute("INSERT INTO COLLAB (COL_CODE, COL_NOM, SOC_CODE) VALUES ('BRIDATO', 'Martin', 'CAB')");
            // The stored licence key is rejected when the connection opens.
            Execute("INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('LICENCE', 'LICENCE', 'LIC-A1')");
            try
            {
                var cnx = new BRIDATOBddDiaClientCnx();
                cnx.desactiveCreationVueSecurité();
                // Connect throws BRIDATOLicenceException with a message ending in the invalid-key
                // text, leaves the connection closed and sets no collaborator.
                StringAssert.EndsWith(Assert.ThrowsException<BRIDATOLicenceDia.BRIDATOLicenceException>(
                    () => cnx.Connect(BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass, BaseDiaClientTemporaire.Serveur, baseDia.sBase, false)).Message, "La clé saisie est invalide");
                Assert.IsFalse(cnx.isConnecte());
                Assert.IsNull(cnx.collabEnCours);

                var cnxSysteme = new BRIDATOBddDiaClientCnx(BaseDiaClientTemporaire.Serveur, baseDia.sBase, BaseDiaClientTemporaire.User, BaseDiaClientTemporaire.Pass);
                // The system constructor with ConnectSystem goes through the same licence check.
                Assert.ThrowsException<BRIDATOLicenceDia.BRIDATOLicenceException>(() => cnxSysteme.ConnectSystem());
                Assert.IsFalse(cnxSysteme.isConnecte());
            }
            finally
            {
                // Removed even when an assertion fails, so the shared base returns to its earlier
                // state for the other tests.
                Execute("DELETE FROM PARAMETRE WHERE PAR_SECTION='LICENCE' AND PAR_ENTREE='LICENCE'");
                Execute("DELETE FROM COLLAB WHERE COL_CODE='BRIDATO'");
            }
        }
    }
}
