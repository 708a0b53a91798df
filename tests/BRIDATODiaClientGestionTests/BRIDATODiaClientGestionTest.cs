/*
 * Creates one temporary DiaClient database for the whole class and drops it at cleanup. Each test
 * connects through CnxTest, which fixes the connection mode and current collaborator, then drives
 * the table classes or BRIDATOSecurite against rows it inserted itself with Execute. All tests
 * share the same database, so each uses its own profile and collaborator codes (P1/C1, P3/C3,
 * P5/C5, P6/C6) to keep its rows from changing another test's results. A connection must be open
 * before its BRIDATOSecurite is built, which Connexion handles.
 */
using System;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.SQL;
using BRIDATOTests.Commun;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace BRIDATODiaClientGestionTests
{
    /// <summary>
    /// Base DiaClient creee a partir de Schema/DiaClient.sql sur le MariaDB local (bash .ci/mariadb.sh),
    /// puis lue et ecrite par les classes de table de la partie.
    /// </summary>
    [TestClass]
    public class BRIDATODiaClientGestionTest
    {
        const string Serveur = BaseDiaClientTemporaire.Serveur, User = BaseDiaClientTemporaire.User, Pass = BaseDiaClientTemporaire.Pass;
        /// <summary>
        /// Shared by every test method; it exists only between CreeBase and SupprimeBase.
        /// </summary>
        static BaseDiaClientTemporaire baseDia;

        /// <summary>
        /// Connexion de test : la connexion DiaClient (016) n'est pas dans cette partie ; celle-ci
        /// porte seulement le mode et le collaborateur que lisent les classes de table.
        /// </summary>
        class CnxTest : BRIDATOBddMySQLCnx, IACDConnexionDia
        {
            /// <summary>
            /// Filled in by Connexion once the connection is open.
            /// </summary>
            public BRIDATOSecurite Securite { get; set; }
            /// <summary>
            /// Can be replaced after Securite exists; the last test expects rubric rights to follow
            /// the new value.
            /// </summary>
            public BRIDATOEnrCollab collabEnCours { get; set; }
            public BRIDATOEnumTypeConnexion Mode { get; set; }
            public BRIDATOEnrWebuser_isuite webuserEnCours { get; set; }
            public BRIDATOEnrAdresse adresseEnCours { get; set; }
            /// <summary>
            /// Web parameters, parameters and licence are null, so any path that reaches them here
            /// gets null.
            /// </summary>
            public BRIDATOParametresWeb parametresWeb => null;
            public BRIDATOParametres parametres => null;
            public BRIDATOLicenceDia licence => null;
            /// <summary>
            /// Gives 0 when no address is current, e.g. adresseEnCours left null.
            /// </summary>
            public long iAdrIdEnCours => adresseEnCours?.idId ?? 0;
            /// <summary>
            /// Exactly one of these three flags is true, chosen by the Mode that Connexion sets.
            /// </summary>
            public bool estUnCollaborateur => Mode == BRIDATOEnumTypeConnexion.Collaborateur;
            public bool estUnClient => Mode == BRIDATOEnumTypeConnexion.Client;
            public bool estUnUtilisateur => Mode == BRIDATOEnumTypeConnexion.Utilisateur;
            public string sCodeCollabSecurite => "";
            public bool estUnNomade => false;
            public string getTerminologie(string code, bool bpluriel = false) => code;
            /// <summary>
            /// Always refuses to change the current folder.
            /// </summary>
            public bool changeDossierCourant(long iadrid) => false;
            public string getValeurCritereEmploye => "''";
            public string getValeurCritereSalarie => "''";
        }

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            // The "diaclient_test" database is built once and reused by every test in the class.
            baseDia = new BaseDiaClientTemporaire("diaclient_test");
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            baseDia.Supprime();
        }

        /// <summary>
        /// Mode and collaborator are set before Connect, and Securite is built only afterwards from
        /// the connected object; a failed connection fails the test at the assert.
        /// </summary>
        static CnxTest Connexion(BRIDATOEnumTypeConnexion mode, BRIDATOEnrCollab collab = null)
        {
            var cnx = new CnxTest { Mode = mode, collabEnCours = collab };
            Assert.IsTrue(cnx.Connect(User, Pass, Serveur, baseDia.sBase, false));
            cnx.Securite = new BRIDATOSecurite(cnx);
            return cnx;
        }

        static void Execute(string sql) => baseDia.Execute(sql);

        [TestMethod]
        public void UtilisateurWeb_SauveEtRelu_AvecRolesEtOptionsDuDossier()
        {
            var cnx = Connexion(BRIDATOEnumTypeConnexion.Utilisateur);
            var tableUtilisateur = new BRIDATOTableWebuser_isuite(cnx);
            // The returned record carries the generated id, which is checked to be above 0 and
            // compared with the reread user below.
            var utilisateur = tableUtilisateur.SauvegardeEnregistrement(new BRIDATOEnrWebuser_isuite { sEmail = "paul@exemple.fr", sNom = "Martin", sPrenom = "Paul", idAdr = 42 });
            Assert.IsTrue(utilisateur.idId > 0);

            var liaison = new BRIDATOEnrWebuser_adresse { oWebuser_isuite = utilisateur, idAdr = 42 };
            liaison.addOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur);
            liaison = new BRIDATOTableWebuser_adresse(cnx).SauvegardeEnregistrement(liaison);
            // Adds options 2 and -2003 to the link just saved, using its generated id, so
            // getOptionsWebUserAdresse has rows to read for address 42.
            Execute("INSERT INTO WEBUSER_AFFECTATION (WUSER_ADRESSE_ID, WUAFF_I_OPTION) VALUES (" + liaison.id + ", 2), (" + liaison.id + ", -2003)");

            var relu = new BRIDATOTableWebuser_isuite(cnx).RecupererUtilisateur("paul@exemple.fr");
            Assert.AreEqual(utilisateur.idId, relu.idId);
            // Checks that the label is first name, then last name.
            Assert.AreEqual("Paul Martin", relu.GetLibelle());
            Assert.AreEqual(42, relu.idAdr);

            var liaisons = new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateur("paul@exemple.fr");
            Assert.AreEqual(1, liaisons.Length);
            // Checks that the role added to the link with addOptionWuserType is read back on the
            // linked user.
            Assert.IsTrue(liaisons[0].oWebuser_isuite.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.ADMINISTRATEUR));
            Assert.IsFalse(liaisons[0].oWebuser_isuite.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Salarie));

            // The options come back keyed by option number; address 7 has no link, so its result
            // is empty.
            var options = tableUtilisateur.getOptionsWebUserAdresse(relu, new BRIDATOEnrAdresse { idId = 42 });
            Assert.AreEqual("_OPTION_IGED", options[2]);
            Assert.AreEqual("_OPTION_TUILEPERSO_3", options[-2003]);
            Assert.AreEqual(0, tableUtilisateur.getOptionsWebUserAdresse(relu, new BRIDATOEnrAdresse { idId = 7 }).Count);
        }

        [TestMethod]
        public void Securite_ProfilDuCollaborateur_LimiteFonctionsTablesEtRubriques()
        {
            // Ties collaborator C1 to profile P1, which carries a function right, a
            // Suppression-level right on TEMPS and a rubric right on TEMPS.COL_CODE.
            Execute("INSERT INTO PROFILFCT_ARBO (PROFILFCT_CODE, PROFILFCT_LIBELLE, PROFILFCT_CODE_PARENT) VALUES ('P1', 'Assistants', '')");
            Execute("INSERT INTO PROFILFCT_COLLAB (PROFILFCT_CODE, COL_CODE) VALUES ('P1', 'C1')");
            Execute("INSERT INTO DROIT_FONCTIONNEL (DROITFCT_CODE, DROITFCT_I_TYPE) VALUES ('FCT_TEMPS_FORCE', 1), ('TEMPS', 5)");
            Execute("INSERT INTO PROFILFCT_DROIT (PROFILFCT_CODE, DROITFCT_CODE, PFCD_I_TYPE) VALUES ('P1', 'FCT_TEMPS_FORCE', 0), ('P1', 'TEMPS', " + (int)BRIDATOEnumSecuriteTableType.Suppression + ")");
            Execute("INSERT INTO DROITFCT_RUBRIQUE (DTRUB_TABLE, DTRUB_RUBRIQUE, DTRUB_I_SEC, PROFILFCT_CODE) VALUES ('TEMPS', 'COL_CODE', 1, 'P1')");

            var securite = Connexion(BRIDATOEnumTypeConnexion.Collaborateur, new BRIDATOEnrCollab { sCode = "C1" }).Securite;
            // Only the function named in P1 is secured; a function absent from the profile is not.
            Assert.IsTrue(securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_TEMPS_FORCE));
            Assert.IsFalse(securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_PLANNING_MODIFTACHE));
            // The TEMPS right is stored at Suppression level, so a Modification check on the same
            // table is not secured.
            Assert.IsTrue(securite.isSecuriseTable(BRIDATOEnumSecuriteTable.Temps, BRIDATOEnumSecuriteTableType.Suppression));
            Assert.IsFalse(securite.isSecuriseTable(BRIDATOEnumSecuriteTable.TEMPS, BRIDATOEnumSecuriteTableType.Modification));
            // The rubric row gives Lecture on COL_CODE, while TEMPS_MEMO, with no row, gets
            // Aucune.
            Assert.AreEqual(BRIDATOEnumSecuriteRubrique.Lecture, securite.recupSecuriteRubrique(TEMPS.COL_CODE));
            Assert.AreEqual(BRIDATOEnumSecuriteRubrique.Aucune, securite.recupSecuriteRubrique(TEMPS.TEMPS_MEMO));
            // SontSecurisees returns a map keyed by each function code asked for.
            Assert.IsTrue(securite.SontSecurisees(new[] { "FCT_TEMPS_FORCE", "ISUITE_BTN_5" })["FCT_TEMPS_FORCE"]);

            // Un autre collaborateur, sans profil, et un client ne sont pas limites.
            Assert.IsFalse(Connexion(BRIDATOEnumTypeConnexion.Collaborateur, new BRIDATOEnrCollab { sCode = "C2" }).Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_TEMPS_FORCE));
            // A client connection, with no collaborator, is not limited by P1 either.
            Assert.IsFalse(Connexion(BRIDATOEnumTypeConnexion.Client).Securite.isSecurise(BRIDATOEnumSecuriteFct.FCT_TEMPS_FORCE));
        }

        [TestMethod]
        public void Planning_SuppressionDeTache_SuitLeDroitDeSuppression()
        {
            // P5 (collaborator C5) holds a Suppression-level PLANNING right and P6 (collaborator
            // C6) a Modification-level one.
            Execute("INSERT INTO PROFILFCT_ARBO (PROFILFCT_CODE, PROFILFCT_LIBELLE, PROFILFCT_CODE_PARENT) VALUES ('P5', 'Sans suppression', ''), ('P6', 'Sans modification', '')");
            Execute("INSERT INTO PROFILFCT_COLLAB (PROFILFCT_CODE, COL_CODE) VALUES ('P5', 'C5'), ('P6', 'C6')");
            Execute("INSERT INTO DROIT_FONCTIONNEL (DROITFCT_CODE, DROITFCT_I_TYPE) VALUES ('PLANNING', 5)");
            Execute("INSERT INTO PROFILFCT_DROIT (PROFILFCT_CODE, DROITFCT_CODE, PFCD_I_TYPE) VALUES ('P5', 'PLANNING', " + (int)BRIDATOEnumSecuriteTableType.Suppression + "), ('P6', 'PLANNING', " + (int)BRIDATOEnumSecuriteTableType.Modification + ")");

            // Dates are yyyyMMdd strings and hours hhmm, here 9:00 to 10:00 on one day.
            var tache = new BRIDATOEnrPlanning { dDateDeb = "20990105", hHeureDeb = "0900", dDateFin = "20990105", hHeureFin = "1000" };
            var sansSuppression = new BRIDATOTablePlanning(Connexion(BRIDATOEnumTypeConnexion.Collaborateur, new BRIDATOEnrCollab { sCode = "C5" }));
            // With the Suppression right in its profile, C5 cannot delete the task and
            // TestValiditeTache throws.
            Assert.ThrowsException<BRIDATOTablePlanning.BRIDATOExceptionActionNonValide>(() => sansSuppression.TestValiditeTache(tache, BRIDATOTablePlanning.ActionPlanning._ACTION_DEL));
            // Sans droit de modification, la suppression reste permise.
            new BRIDATOTablePlanning(Connexion(BRIDATOEnumTypeConnexion.Collaborateur, new BRIDATOEnrCollab { sCode = "C6" })).TestValiditeTache(tache, BRIDATOTablePlanning.ActionPlanning._ACTION_DEL);
        }

        [TestMethod]
        public void Securite_ChangementDeCollaborateur_RubriquesDuNouveauCollaborateur()
        {
            // P3 gives C3 Lecture on TEMPS.TEMPS_MEMO; C4 is given no profile at all.
            Execute("INSERT INTO PROFILFCT_ARBO (PROFILFCT_CODE, PROFILFCT_LIBELLE, PROFILFCT_CODE_PARENT) VALUES ('P3', 'Stagiaires', '')");
            Execute("INSERT INTO PROFILFCT_COLLAB (PROFILFCT_CODE, COL_CODE) VALUES ('P3', 'C3')");
            Execute("INSERT INTO DROITFCT_RUBRIQUE (DTRUB_TABLE, DTRUB_RUBRIQUE, DTRUB_I_SEC, PROFILFCT_CODE) VALUES ('TEMPS', 'TEMPS_MEMO', 1, 'P3')");

            var cnx = Connexion(BRIDATOEnumTypeConnexion.Collaborateur, new BRIDATOEnrCollab { sCode = "C3" });
            Assert.AreEqual(BRIDATOEnumSecuriteRubrique.Lecture, cnx.Securite.recupSecuriteRubrique(TEMPS.TEMPS_MEMO));
            // Le collaborateur de la connexion change : ce sont ses propres limitations qui s'appliquent.
            cnx.collabEnCours = new BRIDATOEnrCollab { sCode = "C4" };
            // C4 has no profile, so the Lecture limit that applied to C3 no longer applies.
            Assert.AreEqual(BRIDATOEnumSecuriteRubrique.Aucune, cnx.Securite.recupSecuriteRubrique(TEMPS.TEMPS_MEMO));
        }
    }
}
