/*
 * Integration tests against a local MariaDB server. ClassInitialize creates one database with a
 * random name from the schema script, and ClassCleanup drops it after all tests have run. Each
 * test opens connections through Connexion() and saves the reference records it needs through the
 * table classes. It then reads them back on a fresh connection to check what was stored. All tests
 * share the one database, so each uses its own codes, and the rights test filters on a name prefix
 * that only its own employees carry.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.iPaie.Gestion;
using BRIDATO.Util;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;

namespace BRIDATOiPaieGestionTests
{
    /// <summary>
    /// Base iPaie creee a partir de Schema/iPaie.sql sur le MariaDB local (bash .ci/mariadb.sh),
    /// puis lue et ecrite par les classes de table de la partie.
    /// </summary>
    [TestClass]
    public class BRIDATOiPaieGestionTest
    {
        /// <summary>
        /// Shared by setup, cleanup, Connexion and the raw SQL in the timetable test; they must
        /// match a user on the local server that may create and drop databases.
        /// </summary>
        const string Serveur = "127.0.0.1", User = "bridato", Pass = "bridato";
        /// <summary>
        /// Set once in ClassInitialize and read by every connection, including the drop in
        /// ClassCleanup.
        /// </summary>
        static string sBase;

        [ClassInitialize]
        public static void CreeBase(TestContext ctx)
        {
            // The "N" format gives 32 hex digits with no hyphens, and eight are kept, e.g.
            // "ipaie_test_3f2a9c1b". The name is concatenated unquoted into CREATE and DROP, so it
            // must stay letters, digits and underscores.
            sBase = "ipaie_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The script is resolved from the test output folder, so Schema/iPaie.sql must be
            // copied there with the build.
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "iPaie.sql"));
            // No database in the connection string, because the test database does not exist yet.
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                new MySqlCommand("CREATE DATABASE " + sBase, c).ExecuteNonQuery();
                // Switches to the new database so that the script's unqualified statements create
                // their tables there.
                c.ChangeDatabase(sBase);
                // The whole script is sent as one multi-statement command.
                new MySqlCommand(script, c).ExecuteNonQuery();
            }
        }

        [ClassCleanup]
        public static void SupprimeBase()
        {
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass}"))
            {
                c.Open();
                // IF EXISTS keeps cleanup from failing when the database is already gone.
                new MySqlCommand("DROP DATABASE IF EXISTS " + sBase, c).ExecuteNonQuery();
            }
        }

        static BRIDATOBddiPaieCnx Connexion()
        {
            // The same first argument is used for the user-scoped connection in the rights test.
            var cnx = new BRIDATOBddiPaieCnx("202403");
            // Argument order is user, password, server, database; a failed connect stops the test
            // here.
            Assert.IsTrue(cnx.Connect(User, Pass, Serveur, sBase));
            return cnx;
        }

        [TestMethod]
        public void EmployeActiviteEvenement_SauvesEtRelus()
        {
            // Reference rows are saved first because the employee, activity and event point to
            // them; each save returns the record that is then used as the reference.
            var cnx = Connexion();
            var titre = new BRIDATOTableTitre(cnx).SauvegardeEnregistrement(new BRIDATOEnrTitre { sCode = "M", sLibelle = "Monsieur" });
            var etab = new BRIDATOTableEtablissement(cnx).SauvegardeEnregistrement(new BRIDATOEnrEtablissement { sCode = "E1", sLibelle = "Siege" });
            var entree = new BRIDATOTableMotif_es(cnx).SauvegardeEnregistrement(new BRIDATOEnrMotif_es { sCode = "EMB", sLibelle = "Embauche" });
            var typeContrat = new BRIDATOTableType_contrat(cnx).SauvegardeEnregistrement(new BRIDATOEnrType_contrat { sCode = "CDI", sLibelle = "Indetermine" });
            var nature = new BRIDATOTableNature_emploi(cnx).SauvegardeEnregistrement(new BRIDATOEnrNature_emploi { sCode = "TP", sLibelle = "Temps plein" });
            var motif = new BRIDATOTableMotif_abs(cnx).SauvegardeEnregistrement(new BRIDATOEnrMotif_abs { sCode = "CP", sLibelle = "Conges payes" });

            var tableEmploye = new BRIDATOTableEmploye(cnx);
            var employe = new BRIDATOEnrEmploye { sNom = "Martin", sPrenom = "Paul", sDeptNaiss = "75", sDateNaiss = "19800115", sAdr1 = "1 rue Haute" };
            // Regle de la table : le titre est obligatoire.
            Assert.ThrowsException<BRIDATOException>(() => tableEmploye.SauvegardeEnregistrement(employe));
            // With the title set, the same record now passes the rule that rejected it above.
            employe.oTitre = titre;
            // The returned record replaces the local one so that its database id is available.
            employe = tableEmploye.SauvegardeEnregistrement(employe);
            Assert.IsTrue(employe.idId > 0);

            // Dates are passed as yyyyMMdd strings.
            var activite = new BRIDATOTableActivite(cnx).SQLSauvegardeEnregistrement(new BRIDATOEnrActivite
            {
                oEmploye = employe, oEtablissement = etab, oMotif_esENTREE = entree, oType_contrat = typeContrat,
                oNature_emploi = nature, dDateEntree = "20240101"
            });
            // The absence runs from 00:00 on one day to 23:59 the next, and the state is stored as
            // the enum's integer value.
            var evenement = new BRIDATOTableEvenements(cnx).SauvegardeEnregistrement(new BRIDATOEnrEvenements
            {
                oActivite = activite, oMotif_abs = motif, dDateDeb = "20240311", hHeureDeb = "0000", dDateFin = "20240312", hHeureFin = "2359", iEtat = (int)BRIDATOEnumEvenementsEtat._CREE
            });

            // Relecture sur une nouvelle connexion.
            var cnx2 = Connexion();
            // Reading on a second connection makes the checks use what the database holds rather
            // than objects built on the first connection.
            var relu = new BRIDATOTableEmploye(cnx2).recupEmploye(employe.idId);
            Assert.AreEqual("Martin", relu.sNom);
            // The title comes back as a related object with its label, not just its key.
            Assert.AreEqual("Monsieur", relu.oTitre.sLibelle);
            var activites = new BRIDATOTableActivite(cnx2).recupActivites(new BRIDATOFiltreActivite { empId = employe.idId });
            Assert.AreEqual(1, activites.Length);
            Assert.AreEqual("E1", activites[0].oEtablissement.sCode);
            // A newly saved activity comes back flagged as still to be validated.
            Assert.IsTrue(activites[0].bActiviteAValider);
            var evenements = new BRIDATOTableEvenements(cnx2).recupEvenements(new BRIDATOFiltreEvenements { tabActId = new[] { activite.idId } });
            Assert.AreEqual(1, evenements.Length);
            Assert.AreEqual("20240312", evenements[0].dDateFin);
            Assert.AreEqual("CP", evenements[0].oMotif_abs.sCode);
            // The plage is derived from the hours: 0000 to 2359 gives a whole-day range.
            Assert.AreEqual(BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE, evenements[0].plage);
        }

        [TestMethod]
        public void DroitsEtablissement_LimitentLesActivitesVues()
        {
            var cnx = Connexion();
            var titre = new BRIDATOTableTitre(cnx).SauvegardeEnregistrement(new BRIDATOEnrTitre { sCode = "MME", sLibelle = "Madame" });
            var entree = new BRIDATOTableMotif_es(cnx).SauvegardeEnregistrement(new BRIDATOEnrMotif_es { sCode = "E2", sLibelle = "Entree" });
            var typeContrat = new BRIDATOTableType_contrat(cnx).SauvegardeEnregistrement(new BRIDATOEnrType_contrat { sCode = "CDD", sLibelle = "Determine" });
            var nature = new BRIDATOTableNature_emploi(cnx).SauvegardeEnregistrement(new BRIDATOEnrNature_emploi { sCode = "TPA", sLibelle = "Temps partiel" });
            foreach (string etab in new[] { "NORD", "SUD" })
            {
                // One employee per establishment, named "SalarieNORD" and "SalarieSUD", so the
                // later name filter matches both.
                var employe = new BRIDATOTableEmploye(cnx).SauvegardeEnregistrement(new BRIDATOEnrEmploye { oTitre = titre, sNom = "Salarie" + etab, sPrenom = "Anne", sDeptNaiss = "59", sDateNaiss = "19900101", sAdr1 = "2 rue Basse" });
                new BRIDATOTableActivite(cnx).SQLSauvegardeEnregistrement(new BRIDATOEnrActivite
                {
                    oEmploye = employe, oEtablissement = new BRIDATOTableEtablissement(cnx).SauvegardeEnregistrement(new BRIDATOEnrEtablissement { sCode = etab, sLibelle = etab }),
                    oMotif_esENTREE = entree, oType_contrat = typeContrat, oNature_emploi = nature, dDateEntree = "20240201"
                });
            }
            // Grants user 7 the NORD establishment only, under the establishment security table.
            new BRIDATOTableWuser_droit(cnx).gestionSecurite(new[] { "NORD" }, BRIDATO.iPaie.Gestion.Securite.CodeSecuriteTable.Etablissement, 7);
            // Checks that the grant was stored before relying on it.
            CollectionAssert.AreEqual(new[] { "NORD" }, new BRIDATOTableWuser_droit(cnx).getCodesAutorises(7, BRIDATO.iPaie.Gestion.Securite.CodeSecuriteTable.Etablissement));

            // The second argument is the user id whose rights this connection applies; it matches
            // the grant above.
            var cnxUser = new BRIDATOBddiPaieCnx("202403", 7);
            Assert.IsTrue(cnxUser.Connect(User, Pass, Serveur, sBase));
            // The name filter matches both employees, so only the rights can explain why SUD is
            // missing.
            var vues = new BRIDATOTableActivite(cnxUser).recupActivites(new BRIDATOFiltreActivite { sNomEmployeContient = "Salarie" });
            CollectionAssert.AreEqual(new[] { "NORD" }, vues.Select(T => T.oEtablissement.sCode).ToArray());
        }

        [TestMethod]
        public void HorairesActivite_RecreesSansEtablissement_GardentLesHeuresExistantes()
        {
            var cnx = Connexion();
            var titre = new BRIDATOTableTitre(cnx).SauvegardeEnregistrement(new BRIDATOEnrTitre { sCode = "MLE", sLibelle = "Mademoiselle" });
            var entree = new BRIDATOTableMotif_es(cnx).SauvegardeEnregistrement(new BRIDATOEnrMotif_es { sCode = "E3", sLibelle = "Entree" });
            var typeContrat = new BRIDATOTableType_contrat(cnx).SauvegardeEnregistrement(new BRIDATOEnrType_contrat { sCode = "CTT", sLibelle = "Interim" });
            var nature = new BRIDATOTableNature_emploi(cnx).SauvegardeEnregistrement(new BRIDATOEnrNature_emploi { sCode = "TPI", sLibelle = "Interim" });
            var employe = new BRIDATOTableEmploye(cnx).SauvegardeEnregistrement(new BRIDATOEnrEmploye { oTitre = titre, sNom = "Durand", sPrenom = "Lea", sDeptNaiss = "69", sDateNaiss = "19950301", sAdr1 = "3 place Verte" });
            var activite = new BRIDATOTableActivite(cnx).SQLSauvegardeEnregistrement(new BRIDATOEnrActivite
            {
                oEmploye = employe, oEtablissement = new BRIDATOTableEtablissement(cnx).SauvegardeEnregistrement(new BRIDATOEnrEtablissement { sCode = "OUEST", sLibelle = "Ouest" }),
                oMotif_esENTREE = entree, oType_contrat = typeContrat, oNature_emploi = nature, dDateEntree = "20240301"
            });
            // L'activite n'est vue qu'a la connexion suivante ; ses horaires sont crees, puis elle perd son etablissement.
            Assert.AreEqual(7, new BRIDATOTableHeures_theorique(Connexion()).creeHorairesTheoriqueActivite(activite.idId).Length);
            // Raw SQL on a connection bound to the test database clears the establishment code
            // without going through the table classes.
            using (var c = new MySqlConnection($"server={Serveur};user={User};password={Pass};database={sBase}"))
            {
                c.Open();
                new MySqlCommand("UPDATE ACTIVITE SET ETAB_CODE='' WHERE ACT_ID=" + activite.idId, c).ExecuteNonQuery();
            }

            var table = new BRIDATOTableHeures_theorique(Connexion());
            // Recreating the timetable is refused with a BRIDATOException whose message names the
            // missing establishment code.
            var erreur = Assert.ThrowsException<BRIDATOException>(() => table.creeHorairesTheoriqueActivite(activite.idId));
            StringAssert.Contains(erreur.Message, "sans code établissement");
            // The seven rows created earlier are still there after the refused call.
            Assert.AreEqual(7, new BRIDATOTableHeures_theorique(Connexion()).recupHorairesTheoriqueActivite(activite.idId).Length);
        }

        [TestMethod]
        public void Parametre_EcritPuisRelu()
        {
            // Written on one connection and read on a fresh one, so the value has to come from the
            // database.
            new BRIDATOParametres(Connexion()).setParamBool("PAIE", "BULLETIN_AUTO", true);
            var relus = new BRIDATOParametres(Connexion());
            Assert.IsTrue(relus.getParamBool("PAIE", "BULLETIN_AUTO"));
            // A string value of "non" is then read by getParamBool as false.
            relus.setParam("PAIE", "BULLETIN_AUTO", "non");
            Assert.IsFalse(new BRIDATOParametres(Connexion()).getParamBool("PAIE", "BULLETIN_AUTO"));
        }

        [TestMethod]
        public void Rib_Iban_Cles()
        {
            // The RIB is 23 characters: 5 bank, 5 branch, 11 account and a 2-digit key. The IBAN
            // is FR, two check digits, then the same 23 characters.
            var employe = new BRIDATOEnrEmploye { sRib = "20041010050500013M02606", sIban = "FR1420041010050500013M02606" };
            Assert.IsTrue(employe.bRibValide);
            Assert.IsTrue(employe.bIbanValide);
            // Changing the key from 06 to 07 and the IBAN check digits from 14 to 15 breaks each
            // check.
            employe.sRib = "20041010050500013M02607";
            employe.sIban = "FR1520041010050500013M02606";
            Assert.IsFalse(employe.bRibValide);
            Assert.IsFalse(employe.bIbanValide);
            // A four-character value fails the RIB check.
            employe.sRib = "1234";
            Assert.IsFalse(employe.bRibValide);
        }
    }
}
