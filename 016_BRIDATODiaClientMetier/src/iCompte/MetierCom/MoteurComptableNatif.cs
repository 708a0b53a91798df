// Stand-in for the native iCompte accounting engine (iCompte\acdicomptemetiercom.dll, a 32-bit
// Windows DLL that is not here): its imports (Dia, IN/EBP, API, Sage 100, generic interface), the
// writing of an invoice entry, the check of a voucher, the reminder letters and the third-party
// follow-up are the engine's own work, which exists nowhere in this program. Each member refuses
// with NotSupportedException saying so; MetierICompteGere does the members the program can do.
using System;

namespace BRIDATO.DiaClient.Metier.iCompte.MetierCom
{
    internal abstract class MoteurComptableNatif
    {
        private static NotSupportedException Absent(string travail)
            => new NotSupportedException(travail + " : travail du moteur comptable natif iCompte (acdicomptemetiercom.dll), absent ici.");

        public int MajEcritureFacture(string ecriture) => throw Absent("MajEcritureFacture");
        public bool VerifierPiece(string piece, string jnlCode, DateTime dateEcriture, int ecrCode, string cptFournisseur) => throw Absent("VerifierPiece");
        public string ImportDia(string nomFichier, string libelle, bool ecritureTiers, bool diaClient) => throw Absent("ImportDia");
        public string ImportIN(string nomFichier) => throw Absent("ImportIN");
        public string ImportAPI(string nomFichier, string codeJnl, string longCpt, bool supZero, bool ruptPiece, bool remontCompte) => throw Absent("ImportAPI");
        public string ImportSage100(string nomFichier, bool ajoutCF, bool codeRegroupement) => throw Absent("ImportSage100");
        public string ImportInterfGen(string nomFichier, string journal, string formatDate, string annee, string mois, string jour,
                                      string piece, string compte, string libelle, string debit, string credit, string intitule,
                                      string codeDCPos, string anneeEch, string moisEch, string jourEch, string codeDebit,
                                      string tiers, string nbcaractIgn, string nbLigneIgn, bool trierJnlDate, bool ruptPiece) => throw Absent("ImportInterfGen");
        public string EditerRelance(string repertoireCDE, string destination, DateTime dateDebut, DateTime dateFin, string compteDebut,
                                    string compteFin, int delai, int nivRel, decimal montantMin, bool incrementer) => throw Absent("EditerRelance");
        public string EditerSuiviTiers(string repertoireCDE, string destination, string clientDeb, string clientFin, string fournisseurDeb,
                                       string fournisseurFin, int nivRel, bool inclureNiv0, bool compteSoldes) => throw Absent("EditerSuiviTiers");
    }
}
