using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using ACDiCompteMetierCom;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.ICompte.Gestion.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Logic;
using BRIDATO.ICompte.Gestion.Logic.Serialisation;
using BRIDATO.SQL;
using BRIDATO.Util;
using MySqlConnector;
using static BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums.BRIDATOEnumEditionBalanceAgee;
using EditionsPubliees = BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Editions;

namespace BRIDATO.DiaClient.Metier.iCompte.MetierCom
{
    /// <summary>
    /// Implémentation gérée du composant iCompte, que MetierICompteCOM crée quand la DLL native ne
    /// peut être chargée : tableaux de bord, détails et listes d'opérations par 012 Logic (texte
    /// JSON de sa sérialisation), éditions et exports par les Editions de la comptabilité publiée
    /// (chemin du fichier écrit dans le dossier Destination). Le reste est le travail du moteur
    /// natif (MoteurComptableNatif).
    /// </summary>
    internal sealed class MetierICompteGere : MoteurComptableNatif, coACDiCompteMetierCom
    {
        /// <summary>
        /// Null before ConnecterDataModule and after Deconnecter; every data member passes it on as
        /// it is.
        /// </summary>
        private BRIDATOBddMySQLCnx _cnx;
        private ParametreDossier _dossier;
        private CabinetParametre _cabinet;
        private string _typeDossier, _codeDossier, _societe;

        /// <summary>
        /// Ouvre la base D_Compta du dossier et lit les paramètres du cabinet (base c_compta du même
        /// serveur, comme getConnexionIComptaCommun ; sans elle, le cabinet n'a que son code).
        /// </summary>
        public bool ConnecterDataModule(string serveur, string nomBase, string user, string password, bool calculerBalance, RecordCabinet cabinet, RecordDossier dossier, bool tracer)
        {
            _cnx = new BRIDATOBddMySQLCnx();
            // On failure the method returns false and leaves the dossier and cabinet fields as
            // they were.
            if (!_cnx.Connect(user, password, serveur, nomBase, tracer))
                return false;
            bool baseCommune;
            // The existence check comes first, so a server without c_compta falls back to the
            // code-only cabinet instead of failing a connection.
            using (var outil = new BRIDATOOutilsMySql(user, password, serveur))
                baseCommune = outil.IsBaseExiste("c_compta");
            var cnxCommun = new BRIDATOBddMySQLCnx();
            if (baseCommune && cnxCommun.Connect(user, password, serveur, "c_compta", tracer))
            {
                var tableCabinet = new BRIDATOTableCabinet_parametre(cnxCommun);
                tableCabinet.recupAll();
                // A null cabinet record gives a null code here, which only matches a row whose Id
                // is null.
                _cabinet = tableCabinet.Entites.FirstOrDefault(c => c.Id == cabinet?.CabCode);
                cnxCommun.Deconnect();
            }
            // Without the common base or a matching row, the cabinet carries only its code, which
            // is null when no cabinet record was given.
            _cabinet = _cabinet ?? new CabinetParametre { Id = cabinet?.CabCode };
            // A null dossier leaves these null; Editer copies _societe into every edition.
            _typeDossier = dossier?.TypeReg;
            _codeDossier = dossier?.Code;
            _societe = dossier?.Rs;
            return true;
        }

        /// <summary>
        /// Paramètres du dossier, lus au premier besoin : MajBaseD_Compta se connecte à une base
        /// qui n'a pas encore ses tables.
        /// </summary>
        private ParametreDossier Dossier
        {
            get
            {
                // Read once per instance and then kept. While the table is empty, every access
                // throws.
                if (_dossier == null)
                {
                    var table = new BRIDATOTableParametre_dossier(_cnx);
                    table.recupAll();
                    _dossier = table.Entites.FirstOrDefault() ?? throw new BRIDATOException("Aucun enregistrement dans la table paramètre du dossier !");
                }
                return _dossier;
            }
        }

        public void Deconnecter()
        {
            // Calling it again, or before any connection, does nothing.
            _cnx?.Deconnect();
            _cnx = null;
        }

        /// <summary>
        /// Every data member returns this JSON text rather than the objects.
        /// </summary>
        private static string Json(object objet) => GestionnaireSerialisation.Serialiser(objet);

        /// <summary>
        /// Each of these reads Dossier first, so the first call on an empty parameter table throws.
        /// </summary>
        public string CalculerTuiles(bool autoriserOPCC, bool autoriserOTAB) => Json(GenerateurTuiles.GenererTuilePrincipale(_cnx, Dossier, _cabinet, _typeDossier, autoriserOPCC, autoriserOTAB));
        public string DetailCharges() => Json(GenerateurDetailsComptes.GenererDetailCharges(_cnx, Dossier, _cabinet, _typeDossier));
        public string DetailChiffreAffaire() => Json(GenerateurDetailsComptes.GenererDetailChiffreAffaire(_cnx, Dossier, _cabinet, _typeDossier));
        public string DetailClient(bool lettrage) => Json(GenerateurDetailsComptes.GenererDetailsClients(_cnx, Dossier, _cabinet, _typeDossier, lettrage));
        public string DetailFournisseur(bool lettrage) => Json(GenerateurDetailsComptes.GenererDetailsFournisseurs(_cnx, Dossier, _cabinet, _typeDossier, lettrage));
        public string DetailTresorerie() => Json(GenerateurDetailsComptes.GenererDetailTresorerie(_cnx, Dossier, _cabinet, _typeDossier));
        public string DetailTresorerieNegative() => Json(GenerateurDetailsComptes.GenererDetailTresorerieNegative(_cnx, Dossier, _cabinet, _typeDossier));
        public string EnCoursClientsJournalier() => Json(GestionnaireEncoursJournaliers.GenererDetailEncoursClientsJournaliers(_cnx, Dossier, _cabinet, _typeDossier));
        public string EnCoursFournisseursJournalier() => Json(GestionnaireEncoursJournaliers.GenererDetailEncoursFournisseursJournaliers(_cnx, Dossier, _cabinet, _typeDossier));

        public string EcritureCompte(string cptCode, int annee, int mois) => Json(GenerateurListeOperations.EcritureCompte(_cnx, Dossier, cptCode, annee, mois));
        public string EcritureComptePeriode(string cptCode, int annee, int mois, bool lettrage, bool report) => Json(GenerateurListeOperations.EcritureComptePeriode(_cnx, Dossier, cptCode, annee, mois, lettrage, report));
        public string EnCoursCompte(string cptCode) => Json(GenerateurListeOperations.EnCoursCompte(_cnx, Dossier, cptCode));
        public string OperationsCompteN(string cptCode) => Json(GenerateurListeOperations.OperationsCompteN(_cnx, Dossier, cptCode));
        public string OperationsCompteNM1(string cptCode) => Json(GenerateurListeOperations.OperationsCompteNM1(_cnx, Dossier, cptCode));

        public string EcritureComptePeriodeDebFin(string cptCode, string dateDebut, string dateFin, bool lettrage, bool report)
        {
            // Dates are parsed and the period checked before any query runs.
            var (debut, fin) = ParseurDate.ParserEtVerifierPeriode(dateDebut, dateFin);
            return Json(GenerateurListeOperations.EcritureComptePeriodeDebFin(_cnx, Dossier, cptCode, debut, fin, lettrage, report));
        }

        public string EnCoursComptePeriode(string cptCode, string dateDebut, string dateFin)
        {
            var (debut, fin) = ParseurDate.ParserEtVerifierPeriode(dateDebut, dateFin);
            return Json(GenerateurListeOperations.EnCoursComptePeriode(_cnx, Dossier, cptCode, debut, fin));
        }

        /// <summary>
        /// Crée la base si elle n'existe pas, puis y exécute, instruction par instruction, le schéma
        /// D_Compta livré à côté des assemblies (iCompte/D_Compta.sql, de 012 sql/).
        /// </summary>
        public void MajBaseD_Compta(string serveur, string nomBase, string user, string password)
        {
            var cnx = new BRIDATOBddMySQLCnx();
            // An empty base name connects to the server alone, since the target base may not exist
            // yet.
            if (!cnx.Connect(user, password, serveur, "", false))
                throw new BRIDATOException(cnx.err_DernierMsgErreur);
            try
            {
                // Backticks in the name are doubled, so it stays a single quoted identifier.
                new MySqlCommand("CREATE DATABASE IF NOT EXISTS `" + nomBase.Replace("`", "``") + "`", cnx.mySQlCnx).ExecuteNonQuery();
                cnx.mySQlCnx.ChangeDatabase(nomBase);
                string delimiteur = ";";
                var instruction = new StringBuilder();
                // The path is built from the application base directory, not the working
                // directory.
                foreach (string ligne in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iCompte", "D_Compta.sql")))
                {
                    // A "DELIMITER $$" line changes the end marker for the statements that follow,
                    // so routine bodies holding ";" are sent whole. The DELIMITER line itself is
                    // never sent.
                    Match m = Regex.Match(ligne, @"^DELIMITER\s+(\S+)");
                    if (m.Success) { delimiteur = m.Groups[1].Value; continue; }
                    // Only whole comment lines are skipped; a "--" after code stays in the
                    // statement.
                    if (ligne.TrimStart().StartsWith("--")) continue;
                    // Lines accumulate until the trimmed text ends with the current delimiter;
                    // "END$$" closes a statement under "DELIMITER $$".
                    string texte = instruction.AppendLine(ligne).ToString().TrimEnd();
                    if (!texte.EndsWith(delimiteur)) continue;
                    // The delimiter is cut off before execution, because the server does not
                    // accept it as part of the statement.
                    new MySqlCommand(texte.Substring(0, texte.Length - delimiteur.Length), cnx.mySQlCnx).ExecuteNonQuery();
                    instruction.Clear();
                }
            }
            finally { cnx.Deconnect(); }
        }

        /// <summary>
        /// Rend l'édition par les Editions de la comptabilité publiée sur la base du dossier et
        /// écrit son PDF (ou son CSV) dans le dossier destination ; rend le chemin du fichier.
        /// </summary>
        private string Editer<T>(EditionDocument document, T p, string destination, string nomFichier, bool pdf) where T : EditionParamsBase
        {
            // Every edition carries the company name read at connection.
            p.Societe = _societe;
            var requete = new EditionRequest<T>(document, p) { GeneratePdf = pdf, GenerateCsv = !pdf, Contexte = new ContexteEditionICompte(_codeDossier, _cnx) };
            // Blocks the calling thread until rendering ends, and nothing can cancel it.
            EditionResult res = EditionsPubliees.RenderAsync(requete, CancellationToken.None).GetAwaiter().GetResult();
            // An edition without the requested format throws instead of writing an empty file.
            byte[] octets = (pdf ? res.PdfBytes : res.CsvBytes) ?? throw new NotSupportedException(document + " : l'édition ne produit pas de " + (pdf ? "PDF." : "CSV."));
            string chemin = Path.Combine(destination, nomFichier + (pdf ? ".pdf" : ".csv"));
            // An existing file with the same name is overwritten.
            File.WriteAllBytes(chemin, octets);
            return chemin;
        }

        /// <summary>
        /// Les éditions prennent une seule fourchette : celle de la seule famille renseignée
        /// (clients, fournisseurs ou généraux), sinon tous les comptes (les généraux de leur
        /// fourchette, tous les tiers). Elles ne prennent pas de liste de comptes.
        /// </summary>
        private static (EditionComptesType Type, string Debut, string Fin) Comptes(string cliDeb, string cliFin, string fouDeb, string fouFin, string genDeb, string genFin, params string[] listes)
        {
            // Any non-blank list rejects the call, even when ranges are also given.
            if (listes.Any(l => !string.IsNullOrWhiteSpace(l)))
                throw new NotSupportedException("Les éditions ne prennent qu'une fourchette de comptes, pas de liste.");
            // Only the start code decides whether a family is filled; end codes are not looked at.
            bool cli = !string.IsNullOrWhiteSpace(cliDeb), fou = !string.IsNullOrWhiteSpace(fouDeb), gen = !string.IsNullOrWhiteSpace(genDeb);
            if (cli && !fou && !gen) return (EditionComptesType.Client, cliDeb, cliFin);
            if (fou && !cli && !gen) return (EditionComptesType.Fournisseur, fouDeb, fouFin);
            // With two or more families filled, or none, the result is Tous over the general
            // range. For example, clients and generals both filled drop the client range.
            return (gen && !cli && !fou ? EditionComptesType.General : EditionComptesType.Tous, genDeb, genFin);
        }

        public string EditerBalance(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, int choixCompteSolde,
                                    string cptClientDeb, string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin,
                                    string cptGenerauxDeb, string cptGenerauxFin, string listeClient, string listeFournisseur, string listeGeneraux)
        {
            var (type, debut, fin) = Comptes(cptClientDeb, cptClientFin, cptFournisseurDeb, cptFournisseurFin, cptGenerauxDeb, cptGenerauxFin, listeClient, listeFournisseur, listeGeneraux);
            // Only the printed balance passes the choice about removing settled accounts.
            var p = new BalanceParams { TypeComptes = type, CompteDebut = debut, CompteFin = fin, DateDebut = dateDebut, DateFin = dateFin, ChoixRetirerCptSoldes = choixCompteSolde };
            return Editer(EditionDocument.Balance, p, destination, p.SuffixFichier(), true);
        }

        public string ExporterBalanceCSV(string destination, DateTime dateDebut, DateTime dateFin, string cptClientDeb, string cptClientFin,
                                         string cptFournisseurDeb, string cptFournisseurFin, string cptGenerauxDeb, string cptGenerauxFin)
        {
            // No lists are passed, so the list check never rejects this export.
            var (type, debut, fin) = Comptes(cptClientDeb, cptClientFin, cptFournisseurDeb, cptFournisseurFin, cptGenerauxDeb, cptGenerauxFin);
            var p = new BalanceParams { TypeComptes = type, CompteDebut = debut, CompteFin = fin, DateDebut = dateDebut, DateFin = dateFin };
            return Editer(EditionDocument.Balance, p, destination, p.SuffixFichier(), false);
        }

        public string EditerBalanceAgee(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, bool gestionEcheance,
                                        bool ecrLetNP1, bool soldeProgressif, bool tousReglement, bool ventilation, int typeVentilation,
                                        int choixEdition, int typeEdition, bool gestionSoldeMini, decimal soldeMini, int delai1, int delai2,
                                        int delai3, int delai4, string cptClientDeb, string cptClientFin, string cptFournisseurDeb,
                                        string cptFournisseurFin, string regDeb, string regFin)
        {
            var p = new BalanceAgeeParams
            {
                TypeComptes = string.IsNullOrWhiteSpace(cptClientDeb) ? EditionComptesType.Fournisseur : EditionComptesType.Client,
                DateDebut = dateDebut, DateFin = dateFin, GestionEcheance = gestionEcheance, InclureLettrageNP1 = ecrLetNP1,
                SoldeProgressif = soldeProgressif, TousReglements = tousReglement, VentilationReglements = ventilation,
                TypeVentilation = (BalanceAgeeTypeVentilation)typeVentilation, ChoixEdition = (BalanceAgeeChoixEdition)choixEdition,
                TypeEdition = (BalanceAgeeTypeEdition)typeEdition, GestionSoldeMini = gestionSoldeMini, SoldeMini = soldeMini,
                DelaiC1 = delai1, DelaiC2 = delai2, DelaiC3 = delai3, DelaiC4 = delai4,
                CompteDebutClients = cptClientDeb, CompteFinClients = cptClientFin, CompteDebutFournisseurs = cptFournisseurDeb,
                CompteFinFournisseurs = cptFournisseurFin, RegroupementDebut = regDeb, RegroupementFin = regFin
            };
            return Editer(EditionDocument.BalanceAgee, p, destination, p.SuffixFichier(), true);
        }

        /// <summary>
        /// Le regroupement par dates d'échéance et la présentation en lignes du composant n'ont pas
        /// d'équivalent dans l'édition (colonnes, regroupement par code) : ils ne sont pas repris.
        /// </summary>
        public string EditerEcheancier(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, int typeEchEdition,
                                       int choixTiers, bool triTiers, bool gestionRgrpt, DateTime dateDebutRgrpt, DateTime dateFinRgrpt,
                                       int debCol1, int finCol1, int finCol2, int finCol3, int finCol4, string cptClientDeb,
                                       string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin)
        {
            // Any choice other than Fournisseur gives clients and the client range.
            bool fournisseurs = choixTiers == (int)BRIDATO.ICompte.Gestion.Entites.Enums.EditionEcheancier.ChoixTiers.Fournisseur;
            var p = new EcheancierParams
            {
                TypeComptes = fournisseurs ? EditionComptesType.Fournisseur : EditionComptesType.Client,
                CompteDebut = fournisseurs ? cptFournisseurDeb : cptClientDeb, CompteFin = fournisseurs ? cptFournisseurFin : cptClientFin,
                DateDebut = dateDebut, DateFin = dateFin, TriTiers = triTiers,
                DebCol1 = debCol1, FinCol1 = finCol1, FinCol2 = finCol2, FinCol3 = finCol3, FinCol4 = finCol4
            };
            return Editer(EditionDocument.Echeancier, p, destination, p.SuffixFichier(), true);
        }

        public string EditerExtraitComptePDF(string repertoireCDE, string destination, string cptCode, DateTime dateDebut, DateTime dateFin, bool lettrage, bool report)
        {
            var p = new ExtraitCompteParams { CodeCompte = cptCode, DateDebut = dateDebut, DateFin = dateFin, Lettrage = lettrage, Report = report };
            return Editer(EditionDocument.ExtraitCompte, p, destination, p.SuffixFichier(), true);
        }

        /// <summary>
        /// nonLettrees ne garde que les écritures non lettrées ; l'édition lit les dates des
        /// écritures (dateValeur n'y change rien).
        /// </summary>
        public string ExporterExtraitCompteCSV(string destination, string cptCode, DateTime dateDebut, DateTime dateFin, bool dateValeur, bool nonLettrees)
        {
            // Report is left at its default in the CSV.
            var p = new ExtraitCompteParams { CodeCompte = cptCode, DateDebut = dateDebut, DateFin = dateFin, Lettrage = !nonLettrees };
            return Editer(EditionDocument.ExtraitCompte, p, destination, p.SuffixFichier(), false);
        }

        public string EditerGrandLivre(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, int lettreEtNonLettre,
                                       bool eviterCptSolde, bool dateValeur, string cptClientDeb, string cptClientFin, string cptFournisseurDeb,
                                       string cptFournisseurFin, string cptGenerauxDeb, string cptGenerauxFin, string listeClient,
                                       string listeFournisseur, string listeGeneraux)
        {
            var (type, debut, fin) = Comptes(cptClientDeb, cptClientFin, cptFournisseurDeb, cptFournisseurFin, cptGenerauxDeb, cptGenerauxFin, listeClient, listeFournisseur, listeGeneraux);
            // The int is cast without a range check, as in EditerBalanceAgee.
            var p = new GrandLivreParams { TypeComptes = type, CompteDebut = debut, CompteFin = fin, DateDebut = dateDebut, DateFin = dateFin, Lettrage = (BRIDATOEnumEditionModeLettrage)lettreEtNonLettre, ExclureComptesSoldes = eviterCptSolde };
            return Editer(EditionDocument.GrandLivre, p, destination, p.SuffixFichier(), true);
        }

        public string ExporterGLCSV(string destination, DateTime dateDebut, DateTime dateFin, int lettreEtNonLettre, string cptClientDeb,
                                    string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin, string cptGenerauxDeb,
                                    string cptGenerauxFin, string listeClient, string listeFournisseur, string listeGeneraux)
        {
            var (type, debut, fin) = Comptes(cptClientDeb, cptClientFin, cptFournisseurDeb, cptFournisseurFin, cptGenerauxDeb, cptGenerauxFin, listeClient, listeFournisseur, listeGeneraux);
            // Unlike the printed ledger, the CSV does not exclude settled accounts.
            var p = new GrandLivreParams { TypeComptes = type, CompteDebut = debut, CompteFin = fin, DateDebut = dateDebut, DateFin = dateFin, Lettrage = (BRIDATOEnumEditionModeLettrage)lettreEtNonLettre };
            return Editer(EditionDocument.GrandLivre, p, destination, p.SuffixFichier(), false);
        }
    }
}
