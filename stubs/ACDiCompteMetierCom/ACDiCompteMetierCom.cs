// Stand-in for the COM interop types of the native iCompte accounting component
// (iCompte\acdicomptemetiercom.dll, a 32-bit Windows DLL that is not available here): only the
// members 016's MetierICompteCOM and ACDiCompteMetier call. The component itself is loaded by
// 016's COMLoader from the DLL's class factory (Windows, 32-bit only), so no instance of these
// types is ever made from here; they carry the signatures and the GUIDs COMLoader reads.
using System;
using System.Runtime.InteropServices;

namespace ACDiCompteMetierCom
{
    [ComImport, Guid("5D2C6A41-7B0E-4F3A-9C1D-2E8B4A6F1C01"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface coACDiCompteMetierCom
    {
        bool ConnecterDataModule(string serveur, string nomBase, string user, string password, bool calculerBalance, RecordCabinet cabinet, RecordDossier dossier, bool tracer);
        void Deconnecter();

        // Tableaux de bord (JSON)
        string CalculerTuiles(bool autoriserOPCC, bool autoriserOTAB);
        string DetailCharges();
        string DetailChiffreAffaire();
        string DetailClient(bool lettrage);
        string DetailFournisseur(bool lettrage);
        string DetailTresorerie();
        string DetailTresorerieNegative();
        string EcritureCompte(string cptCode, int annee, int mois);
        string EcritureComptePeriode(string cptCode, int annee, int mois, bool lettrage, bool report);
        string EcritureComptePeriodeDebFin(string cptCode, string dateDebut, string dateFin, bool lettrage, bool report);
        string EnCoursCompte(string cptCode);
        string EnCoursComptePeriode(string cptCode, string dateDebut, string dateFin);
        string OperationsCompteN(string cptCode);
        string OperationsCompteNM1(string cptCode);
        string EnCoursClientsJournalier();
        string EnCoursFournisseursJournalier();

        // Saisie
        int MajEcritureFacture(string ecriture);
        bool VerifierPiece(string piece, string jnlCode, DateTime dateEcriture, int ecrCode, string cptFournisseur);

        // Imports
        string ImportDia(string nomFichier, string libelle, bool ecritureTiers, bool diaClient);
        string ImportIN(string nomFichier);
        string ImportAPI(string nomFichier, string codeJnl, string longCpt, bool supZero, bool ruptPiece, bool remontCompte);
        string ImportSage100(string nomFichier, bool ajoutCF, bool codeRegroupement);
        string ImportInterfGen(string nomFichier, string journal, string formatDate, string annee, string mois, string jour,
                               string piece, string compte, string libelle, string debit, string credit, string intitule,
                               string codeDCPos, string anneeEch, string moisEch, string jourEch, string codeDebit,
                               string tiers, string nbcaractIgn, string nbLigneIgn, bool trierJnlDate, bool ruptPiece);
        void MajBaseD_Compta(string serveur, string nomBase, string user, string password);

        // Editions (chemin du fichier produit)
        string EditerBalance(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, int choixCompteSolde,
                             string cptClientDeb, string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin,
                             string cptGenerauxDeb, string cptGenerauxFin, string listeClient, string listeFournisseur, string listeGeneraux);
        string ExporterBalanceCSV(string destination, DateTime dateDebut, DateTime dateFin, string cptClientDeb, string cptClientFin,
                                  string cptFournisseurDeb, string cptFournisseurFin, string cptGenerauxDeb, string cptGenerauxFin);
        string EditerBalanceAgee(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, bool gestionEcheance,
                                 bool ecrLetNP1, bool soldeProgressif, bool tousReglement, bool ventilation, int typeVentilation,
                                 int choixEdition, int typeEdition, bool gestionSoldeMini, decimal soldeMini, int delai1, int delai2,
                                 int delai3, int delai4, string cptClientDeb, string cptClientFin, string cptFournisseurDeb,
                                 string cptFournisseurFin, string regDeb, string regFin);
        string EditerEcheancier(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, int typeEchEdition,
                                int choixTiers, bool triTiers, bool gestionRgrpt, DateTime dateDebutRgrpt, DateTime dateFinRgrpt,
                                int debCol1, int finCol1, int finCol2, int finCol3, int finCol4, string cptClientDeb,
                                string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin);
        string EditerExtraitComptePDF(string repertoireCDE, string destination, string cptCode, DateTime dateDebut, DateTime dateFin, bool lettrage, bool report);
        string ExporterExtraitCompteCSV(string destination, string cptCode, DateTime dateDebut, DateTime dateFin, bool dateValeur, bool nonLettrees);
        string EditerGrandLivre(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, int lettreEtNonLettre,
                                bool eviterCptSolde, bool dateValeur, string cptClientDeb, string cptClientFin, string cptFournisseurDeb,
                                string cptFournisseurFin, string cptGenerauxDeb, string cptGenerauxFin, string listeClient,
                                string listeFournisseur, string listeGeneraux);
        string ExporterGLCSV(string destination, DateTime dateDebut, DateTime dateFin, int lettreEtNonLettre, string cptClientDeb,
                             string cptClientFin, string cptFournisseurDeb, string cptFournisseurFin, string cptGenerauxDeb,
                             string cptGenerauxFin, string listeClient, string listeFournisseur, string listeGeneraux);
        string EditerRelance(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, string compteDebut,
                             string compteFin, int delai, int nivRel, decimal montantMin, bool incrementer);
        string EditerSuiviTiers(string repertoireCDE, string destination, string clientDeb, string clientFin, string fournisseurDeb,
                                string fournisseurFin, int nivRel, bool inclureNiv0, bool compteSoldes);
    }

    [ComImport, Guid("5D2C6A41-7B0E-4F3A-9C1D-2E8B4A6F1C02")]
    public class coACDiCompteMetierComClass
    {
    }

    /// <summary>Firm (cabinet) identity handed to the component on connection.</summary>
    public class RecordCabinet
    {
        public string SocCode;
        public string CabCode;
        public string Rs;
        public string Adr1;
        public string Adr2;
        public string Adr3;
        public string CodePostal;
        public string Bureau;
        public string Tel1;
        public string Tel2;
        public string Fax;
        public string Email;
        public string Expert;
        public string Siret;
    }

    /// <summary>Client file identity handed to the component on connection.</summary>
    public class RecordDossier
    {
        public string SocCode;
        public string Code;
        public string Rs;
        public string Adr1;
        public string Adr2;
        public string Adr3;
        public string CodePostal;
        public string Ville;
        public string Siret;
        public string NafCode;
        public string Frp;
        public string RegFiscal;
        public string Imposition;
        public string TypeReg;
        public string Cdi;
        public string Insp;
        public string TvaReg;
        public string Tel1;
        public string Tel2;
        public string Fax;
        public string Email;
        public string Titre;
        public string Prenom;
        public short Morale;
    }
}
