/*
 * Tests ContexteCommunPaieStd against a MySQL-compatible server on 127.0.0.1. Each test gets a
 * fresh database name, Creer has CreationConnexion build or upgrade that base from an ini
 * description and a SQL script, and the cleanup drops it. The tests save reference rows through
 * the context's tables, then read them back through a second context or raw SQL. They cover
 * creation, reopening an up-to-date base, a version upgrade that adds a column, and the save rules
 * for Id 0, Id -1 and duplicate keys.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.SQL;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using MySqlConnector;
using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Entites.Standard;

namespace BRIDATOContexteTests
{
    /// <summary>
    /// The DSN context base created by CreationConnexion from D_Dsn.ini/D_Dsn.sql on the local
    /// MariaDB (bash .ci/mariadb.sh), read through ContexteCommunPaieStd. Each test has its own base.
    /// </summary>
    [TestClass]
    public class ContexteDsnTest
    {
        private const string Serveur = "127.0.0.1";
        private const string Utilisateur = "bridato";
        private const string MotDePasse = "bridato";
        private static readonly string Repertoire = AppDomain.CurrentDomain.BaseDirectory;
        private string nomBase;

        [TestInitialize]
        public void Initialiser()
        {
            // Twelve hex characters of a GUID keep the name short while giving each test its own
            // base.
            nomBase = "dsn_test_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        [TestCleanup]
        public void Nettoyer()
        {
            // IF EXISTS keeps the cleanup from failing when a test stopped before the base was
            // created.
            Executer("DROP DATABASE IF EXISTS `" + nomBase + "`");
        }

        private static object Executer(string sql)
        {
            // The connection string names no database, so the same helper can drop a base or query
            // one through qualified names such as base.PARAMETRE.
            using (MySqlConnection c = new MySqlConnection("server=" + Serveur + ";user=" + Utilisateur + ";password=" + MotDePasse))
            using (MySqlCommand cmd = new MySqlCommand(sql, c))
            {
                c.Open();
                // ExecuteScalar returns the first column of the first row, or null when no row
                // comes back.
                return cmd.ExecuteScalar();
            }
        }

        private ContexteCommunPaieStd Creer(string ini)
        {
            ContexteCommunPaieStd ctx = new ContexteCommunPaieStd(true);
            // With the ini and the script, CreationConnexion creates the base or brings it to the
            // version the ini declares, as the upgrade test below checks.
            CreationConnexion.CreerConnexionMySql(ctx, Serveur, nomBase, Utilisateur, MotDePasse, ini, Path.Combine(Repertoire, Constantes.D_DsnSql));
            return ctx;
        }

        [TestMethod]
        public void CreerLaBaseDsnPuisLireSesTablesDeReference()
        {
            using (ContexteCommunPaieStd ctx = Creer(Path.Combine(Repertoire, Constantes.D_DsnIni)))
            {
                ctx.TableDataType.SauvegardeEnregistrement(new DataType { Nom = "Code_Nature", Format = "X" });
                ctx.TableListeDsn.SauvegardeEnregistrements(new[] {
                    new ListeDsn { Datatype = "Code_Nature", Valeur = "01", Lib = "DSN mensuelle", Phase = 3 },
                    new ListeDsn { Datatype = "Code_Nature", Valeur = "02", Lib = "Fin de contrat", Phase = 3 } });
                ctx.TableDsnControle.SauvegardeEnregistrement(new DsnControle { Segment = "S20.G00.05.001", Lib = "Nature", Datatype = "Code_Nature", LgMin = 2, LgMax = 2, Usage = "O", Nature = "X", PageCdc = 40, Phase = 3 });
                ctx.TableCodeTypeDsn.SauvegardeEnregistrement(new CodeTypePers { Code = "01", Libelle = "Salarié", Format = "X" });
            }

            // This second context is opened without the ini and script, so the reads below prove
            // the rows are stored in the base and not only held by the first context.
            using (ContexteCommunPaieStd ctx = new ContexteCommunPaieStd(true))
            {
                CreationConnexion.CreerConnexionMySql(ctx, Serveur, nomBase, Utilisateur, MotDePasse);

                // Rows are selected by data type and phase. The phase 1 query below returns
                // nothing because every row was saved with phase 3.
                BRIDATOEnrListe_dsn[] valeurs = ctx.TableListeDsn.SelectEnregistrements("Code_Nature", 3);
                CollectionAssert.AreEqual(new[] { "01", "02" }, valeurs.Select(v => v.sValeur).ToArray());
                // Each saved row received its own generated id.
                Assert.AreNotEqual(valeurs[0].idId, valeurs[1].idId);
                DsnControle controle = ctx.TableDsnControle.SelectUneEntite("S20.G00.05.001", 3);
                Assert.AreEqual("Code_Nature", controle.Datatype);
                Assert.AreEqual(2, controle.LgMax);
                Assert.AreEqual("X", ctx.TableDataType.SelectUneEntite("Code_Nature").Format);
                Assert.AreEqual("Salarié", ctx.TableCodeTypeDsn.SelectUneEntite("01").Libelle);
                Assert.AreEqual(0, ctx.TableListeDsn.SelectEnregistrements("Code_Nature", 1).Length);
            }
        }

        [TestMethod]
        public void UneBaseAJourEstRepriseEtUneDescriptionPlusRecenteLaMetAJourSansPerdreLesDonnees()
        {
            string ini = Path.Combine(Repertoire, Constantes.D_DsnIni);
            using (ContexteCommunPaieStd ctx = Creer(ini))
            {
                ctx.TableDataType.SauvegardeEnregistrement(new DataType { Nom = "Date", Format = "D" });
            }
            // Reopening with the same ini keeps the existing row, so an up-to-date base is taken
            // as it is instead of being recreated.
            using (ContexteCommunPaieStd ctx = Creer(ini))
            {
                Assert.AreEqual(1, ctx.TableDataType.RecupererToutesEntites().Length);
            }

            string iniV5 = Path.Combine(Path.GetTempPath(), nomBase + ".ini");
            // The copy bumps VERSION_BASE from 4 to 5 and declares a DT_ORDRE column right after
            // DT_FORMAT, with a CRLF line end. Replace changes nothing when its text is absent,
            // and the checks below would then fail.
            File.WriteAllText(iniV5, File.ReadAllText(ini).Replace("VERSION_BASE=4", "VERSION_BASE=5")
                .Replace("DT_FORMAT=VARCHAR(10) NOT NULL DEFAULT ''", "DT_FORMAT=VARCHAR(10) NOT NULL DEFAULT ''\r\nDT_ORDRE=INT NOT NULL DEFAULT 0"));
            try
            {
                using (ContexteCommunPaieStd ctx = Creer(iniV5))
                {
                    Assert.AreEqual("D", ctx.TableDataType.SelectUneEntite("Date").Format);
                }
                // Reads the stored version straight from the PARAMETRE table to confirm the
                // upgrade was recorded.
                Assert.AreEqual("5", Convert.ToString(Executer("SELECT PAR_VAL FROM `" + nomBase + "`.PARAMETRE WHERE PAR_SECTION='VERSION' AND PAR_ENTREE='VERSION_BASE'")));
                // The Date row saved before the upgrade gets the new column's default, 0.
                // ExecuteScalar reads it as the only row of DATA_TYPE.
                Assert.AreEqual(0, Convert.ToInt32(Executer("SELECT DT_ORDRE FROM `" + nomBase + "`.DATA_TYPE")));
            }
            finally
            {
                File.Delete(iniV5);
            }
        }

        [TestMethod]
        public void UneValeurDeListeSeCreeAvecIdZeroEtSeMetAJourParSaCleAvecIdNegatif()
        {
            using (ContexteCommunPaieStd ctx = Creer(Path.Combine(Repertoire, Constantes.D_DsnIni)))
            {
                // Id 0, the default, creates a row and returns it with its generated Id.
                ListeDsn creee = ctx.TableListeDsn.SauvegardeEnregistrement(new ListeDsn { Datatype = "Motif", Valeur = "A", Lib = "Ancien", Phase = 1 });

                // A second Id 0 save with the same data type, value and phase must throw.
                // ThrowsException<Exception> passes only for that exact type, not for a subclass.
                Assert.ThrowsException<Exception>(() => ctx.TableListeDsn.SauvegardeEnregistrement(new ListeDsn { Datatype = "Motif", Valeur = "A", Lib = "Doublon", Phase = 1 }));

                // Id -1 finds the row by its key (data type, value, phase) and updates it, so the
                // returned Id is the one created above.
                ListeDsn modifiee = ctx.TableListeDsn.SauvegardeEnregistrement(new ListeDsn { Id = -1, Datatype = "Motif", Valeur = "A", Lib = "Nouveau", Phase = 1 });
                Assert.AreEqual(creee.Id, modifiee.Id);
                Assert.AreEqual("Nouveau", ctx.TableListeDsn.SelectUneEntite("Motif", "A", 1).Lib);
            }
        }

        [TestMethod]
        public void UnLotRenommantUnTypePuisReprenantUnNomExistantNeCreePasDeDoublon()
        {
            using (ContexteCommunPaieStd ctx = Creer(Path.Combine(Repertoire, Constantes.D_DsnIni)))
            {
                DataType date = ctx.TableDataType.SauvegardeEnregistrement(new DataType { Nom = "Date", Format = "D" });
                DataType texte = ctx.TableDataType.SauvegardeEnregistrement(new DataType { Nom = "Texte", Format = "X" });

                // In one batch, the first item renames Date to Jour through its real Id. The
                // second item, with Id -1, updates the existing Texte row by name instead of
                // inserting a second Texte.
                ctx.TableDataType.SauvegardeEnregistrements(new[] {
                    new DataType { Id = date.Id, Nom = "Jour", Format = "D" },
                    new DataType { Id = -1, Nom = "Texte", Format = "A" } });

                // Still two rows: the rename added none, and the Id -1 item matched Texte.
                Assert.AreEqual(2, ctx.TableDataType.RecupererToutesEntites().Length);
                Assert.AreEqual(texte.Id, ctx.TableDataType.SelectUneEntite("Texte").Id);
                Assert.AreEqual("A", ctx.TableDataType.SelectUneEntite("Texte").Format);
            }
        }
    }
}
