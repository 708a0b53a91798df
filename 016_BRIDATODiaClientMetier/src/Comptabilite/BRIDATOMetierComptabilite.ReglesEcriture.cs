using BRIDATO.DiaClient.Metier.Comptabilite.Entites.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.API;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;
using BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    public partial class BRIDATOMetierComptabilite : BRIDATOMetier
    {
        /// <summary>
        ///  Calcul l'arborescence de classement d'une écriture
        /// </summary>
        public int PlanClassementEcriture(string codeJournal)
        {
            try
            {
                //Pièce jointes GED on retourne le plan de classement du journal
                if (JournalExiste(codeJournal))
                {
                    //Si le code GED du journal est renseigné, il remonte en priorité
                    if (GetJournal(codeJournal).ARBOGED_ID != -1)
                        return GetJournal(codeJournal).ARBOGED_ID;

                    //Sinon on récup les items par défaut Achat/Vente
                    if ((GetJournal(codeJournal).JNL_NATURE == (int)Enums.Compta.BRIDATOEnumJournalNature.Achat) && (GetCabinetParametre(_codeCabinet).ARBOGED_ID_AC != -1))
                        return GetCabinetParametre(_codeCabinet).ARBOGED_ID_AC;
                    // Journal nature 1 takes the firm's AC default and nature 2 takes the VE
                    // default. Any other nature falls through to the "CSAI" plan.
                    if ((GetJournal(codeJournal).JNL_NATURE == (int)Enums.Compta.BRIDATOEnumJournalNature.Vente) && (GetCabinetParametre(_codeCabinet).ARBOGED_ID_VE != -1))
                        return GetCabinetParametre(_codeCabinet).ARBOGED_ID_VE;
                }

                //Si on arrive ici c'est que il n'y a pas d'item spécifié on prend le plan par défaut
                return GetPlanClassement("CSAI").ARBOGED_ID;
            }
            catch
            {
                // Any failure, including a missing "CSAI" plan, yields -1, the same value used for
                // "not set".
                return -1;
            }
        }

        /// <summary>
        ///  Controle si le tenu des échéances est active dans le dossier.
        /// </summary>
        public bool EcheanceActiveDossier()
        {
            //Ge les echéance au niveau du cabinet
            if (GetParametreCompta().PAR_ECH == "C")
                return GetCabinetParametre(_codeCabinet).CAB_ECH;

            // "C" delegates to the firm setting. Any value other than "O", including null, means
            // disabled.
            return GetParametreCompta().PAR_ECH == "O";
        }

        /// <summary>
        ///  Controle si la numérotation des factures est active dans le dossier.
        /// </summary>
        public bool NumeroFactureActifDossier()
        {
            //Ge le numero de facture au niveau du cabinet
            if (GetParametreCompta().PAR_NUM_FACT == "C")
                return GetCabinetParametre(_codeCabinet).CAB_NUM_FACT;

            // "C" delegates to the firm setting. Any value other than "O" means disabled.
            return GetParametreCompta().PAR_NUM_FACT == "O";
        }

        /// <summary>
        ///  Controle si le lettrage partiel est actif dans le dossier.
        /// </summary>
        public bool LettragePartielActifDossier()
        {
            // A null settings object leaves cfg null, which returns false rather than throwing.
            var cfg = GetParametreCompta()?.PAR_LET_PARTIEL; // ex "O","N","C"
            // The firm value is only read when the file delegates with "C".
            if (cfg == "C") cfg = GetCabinetParametre(_codeCabinet).CAB_LET_PARTIEL;
            return !string.IsNullOrEmpty(cfg) && cfg == "O";
        }

        /// <summary>
        /// Controle si le compte existe
        /// </summary>
        /// <param name="nomCompte"></param>
        /// <param name="webService"></param>
        public bool CompteExiste(string nomCompte, BRIDATOWebServiceCompta webService = null)
        {
            //Si aucun ws passé on prend le ws local
            if (webService == null)
                return GetCompte(nomCompte, _wscompta).CPT_CODE != null;

            // Existence is judged by a non-null CPT_CODE on the returned account, not by a null
            // account.
            return GetCompte(nomCompte, webService).CPT_CODE != null;
        }

        /// <summary>
        /// Controle si le code TVA existe
        /// </summary>
        /// <param name="codeTVA"></param>
        public bool CodeTVAExiste(string codeTVA)
        {
            return _wscompta.ElementExiste(_wscompta.NomBaseCompta(), "TVA", "TVA_CODE", codeTVA);
        }

        public bool CompteChargeListeExiste(string cptCode)
        {
            return _wscompta.ElementExiste(_wscompta.NomBaseRevision(), "CHARGE_LISTE", "CPT_CODE", cptCode);
        }

        public DateTime DateEditionDefinitive()
        {
            return _wscompta.SelectUnChamp(_wscompta.NomBaseCompta(), "PARAMETRE_COMPTA", "SELECT PAR_ED_DEF FROM PARAMETRE_COMPTA");
        }

        #region Controle d'une écriture
        
        /// <summary>
        /// Retourne le nombre de lignes dans une écriture
        /// </summary>
        /// <param name="ecriture"></param>
        int NombreLignesEcriture(BRIDATOEntiteEcriture ecriture)
        {
            // A null line list counts as zero lines.
            if (ecriture.LignesEcriture == null)
                return 0;

            return ecriture.LignesEcriture.Count();
        }

        /// <summary>
        /// Controle, pour le journal en mode pièce, si le jour est identique dans toutes les lignes
        /// drapeau FL_UNI_JR
        /// </summary>
        /// <param name="lignesEcriture"></param>
        bool JourUniqueEcriture(List<BRIDATOEntiteLigneEcriture> lignesEcriture)
        {
            // Zero or one line is always unique.
            if (lignesEcriture == null || lignesEcriture.Count <= 1)
                return true;

            int jour = lignesEcriture[0].Jour;

            for (int i = 1, count = lignesEcriture.Count; i < count; i++)
                if (lignesEcriture[i].Jour != jour)
                    return false;

            return true;
        }

        /// <summary>
        /// Controle si la date est comprise entre le début de l'exercice et la fin de l'exercice suivant
        /// </summary>
        /// <param name="date"></param>
        public bool DateDansExercice(DateTime date)
        {
            // The allowed range runs from the start of the year to one year after its end, so
            // entries dated in the following fiscal year are accepted.
            if (date < GetDossier().DOS_DEB_EX0 || date > GetDossier().DOS_FIN_EX0.AddYears(1))
                return false;

            return true;
        }

        /// <summary>
        /// Ajout du préfixe GED; si il n'existe pas
        /// Suppression des caractères blancs dans la chaîne
        /// </summary>
        private static string FormaterIdentifiantGED(string identifiantGED)
        {
            if (string.IsNullOrEmpty(identifiantGED))
                return "";

            // The prefix is added only when "GED;" appears nowhere in the string. Spaces are then
            // removed, including any inside the prefix's position.
            if (!identifiantGED.Contains("GED;"))
                identifiantGED = "GED;" + identifiantGED;

            identifiantGED = identifiantGED.Replace(" ", "");

            return identifiantGED;
        }

        /// <summary>
        /// Controle si le numéro de pièce est identique dans toutes les lignes
        /// drapeau FL_UNI_PI
        /// </summary>
        /// <param name="lignesEcriture"></param>
        bool PieceUniqueEcriture(List<BRIDATOEntiteLigneEcriture> lignesEcriture)
        {
            // Zero or one line is always unique. The comparison is ordinal and case-sensitive, and
            // null equals null.
            if (lignesEcriture == null || lignesEcriture.Count <= 1)
                return true;

            string numeroPiece = lignesEcriture[0].NumeroPiece;

            for (int i = 1, count = lignesEcriture.Count; i < count; i++)
                if (!string.Equals(lignesEcriture[i].NumeroPiece, numeroPiece, StringComparison.Ordinal))
                    return false;

            return true;
        }

        /// <summary>
        /// Controle si le numero de facture est identique dans le modèle d'ecriture
        /// </summary>
        /// <param name="lignesEcriture"></param>
        bool FactureUniqueEcriture(List<LigneEcriture> lignesEcriture)
        {
            string strFactureLigneEcr = null;

            foreach (var ligneEcriture in lignesEcriture)
            {
                // The first line sets the reference. A null LE_PIECE on the first line makes the
                // next line's value the reference. An empty list returns true.
                if (strFactureLigneEcr == null)
                    strFactureLigneEcr = ligneEcriture.LE_PIECE;

                else if (strFactureLigneEcr != ligneEcriture.LE_PIECE)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Retourne le solde d'une écriture
        /// </summary>
        /// <param name="lignesEcriture"></param>
        decimal SoldeEcriture(List<BRIDATOEntiteLigneEcriture> lignesEcriture)
        {
            decimal solde = decimal.Zero;

            foreach (BRIDATOEntiteLigneEcriture ligneEcriture in lignesEcriture)
            {
                // A line counts as credit when its credit is non-zero, and otherwise as debit.
                // Each amount is rounded to 2 decimals before it is added. For example, credit
                // 100.004 and debit 100.00 give a balance of 0.00.
                if (ligneEcriture.Credit != decimal.Zero)
                    solde = Math.Round(solde + Math.Round(ligneEcriture.Credit, 2), 2);
                else
                    solde = Math.Round(solde - Math.Round(ligneEcriture.Debit, 2), 2);
            }

            return Math.Round(solde, 2);
        }

        /// <summary>
        /// Retourne le solde d'une écriture analytique
        /// </summary>
        /// <param name="analytique"></param>
        decimal SoldeAnalytique(List<BRIDATOEntiteAnalytique> analytique)
        {
            decimal solde = decimal.Zero;

            foreach (var ligneAnalytique in analytique)
            {
                // This uses the same sign rule as SoldeEcriture: credit is positive and debit is
                // negative, each rounded to cents.
                if (ligneAnalytique.Credit != decimal.Zero)
                    solde = Math.Round(solde + Math.Round(ligneAnalytique.Credit, 2), 2);
                else
                    solde = Math.Round(solde - Math.Round(ligneAnalytique.Debit, 2), 2);
            }

            return Math.Round(solde, 2);
        }

        /// <summary>
        /// Retourne le total des échéances
        /// </summary>
        /// <param name="echeance"></param>
        decimal SoldeEcheance(List<BRIDATOEntiteEcheance> echeance)
        {
            decimal solde = decimal.Zero;
            // Amounts are added raw, with no rounding, unlike the entry and analytic balances.
            foreach (var ligneEcheance in echeance)
            {
                solde = solde + ligneEcheance.Montant;
            }

            return solde;
        }

        /// <summary>
        /// Controle si le mode de réglement est valide.
        /// </summary>
        /// <param name="modeReglement"></param>
        private static bool ModeReglementValide(string modeReglement)
        {
            // Si mode vide (ec_update), accepté. Sinon vérifier la liste des modes valides.
            return string.IsNullOrEmpty(modeReglement) || modesReglementValides.Contains(modeReglement);
        }

        /// <summary>
        /// Retourne la date d'une ecriture
        /// </summary>
        public DateTime DateEcriture(BRIDATOEntiteEcriture ecriture)
        {
            try
            {
                // With no lines there is no day to read, so MinValue stands for "no date".
                if (NombreLignesEcriture(ecriture) == 0)
                    return DateTime.MinValue;

                // The day comes from the first line only. An invalid year, month or day
                // combination throws and is caught, returning MinValue.
                return new DateTime(ecriture.Annee, ecriture.Mois, ecriture.LignesEcriture[0].Jour);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }
        private bool CompteHorsTaxe(string nomCompte)
        {
            if (string.IsNullOrEmpty(nomCompte)) return false;

            // Roots are tested from longest to shortest: first 4 characters, then 2, then 1. A
            // 3-character root is never checked.
            if (nomCompte.Length >= 4 && RacinesHT.Contains(nomCompte.Substring(0, 4))) return true;
            if (nomCompte.Length >= 2 && RacinesHT.Contains(nomCompte.Substring(0, 2))) return true;

            return RacinesHT.Contains(nomCompte[0].ToString());
        }


        private bool CompteTiers(string nomCompte)
        {
            if (string.IsNullOrEmpty(nomCompte)) return false;
            char c = nomCompte[0];
            // Only the first character is tested. Codes starting with 'C' or 'F' are treated as
            // third-party accounts, and the test is case-sensitive.
            return (c == 'C' || c == 'F');
        }

        /// <summary>
        /// Retourne le compte de régularisation (charges constatées d'avance) paramétré,
        /// complété à la longueur des comptes du dossier.
        /// </summary>
        private string ObtenirCompteRegulation()
        {
            //Contrôle des charges pour les comptes de régulation (charges constatées d'avances).
            //On utilise la table charge_param_compte pour obtenir le numero de compte en 471.
            string cptRegularisation = _wscompta.SelectUnChamp(_wscompta.NomBaseRevision(), "CHARGE_PARAM_COMPTE", "SELECT CPC_CCA FROM CHARGE_PARAM_COMPTE");

            // When the revision base of the file has no value, the shared "C_REVISION" base is
            // read as a fallback.
            if (string.IsNullOrEmpty(cptRegularisation))
                cptRegularisation = _wscompta.SelectUnChamp("C_REVISION", "CHARGE_PARAM_COMPTE", "SELECT CPC_CCA FROM CHARGE_PARAM_COMPTE");

            //On contrôle la longueur du compte en 471 avec le champ par_long_cpt des paramètres du dossier de compta.
            int paramLenghtCptDossier = GetParametreCompta().PAR_LONG_CPT;

            // A zero account length in the file settings means it is not set, so the firm-level
            // length is read instead.
            if (paramLenghtCptDossier == 0)
                paramLenghtCptDossier = _wscompta.SelectUnChamp("C_COMPTA", "CHARGE_PARAM_COMPTE", "SELECT CAB_LONG_CPT FROM CABINET_PARAMETRE");

            //On complète au besoin la longueur du compte en 471.
            cptRegularisation = cptRegularisation.Trim();

            // Padding happens only when the code is shorter than the file's account length, and
            // always with trailing zeros. For example, "471" with a length of 8 becomes
            // "47100000". A code that is already longer is kept as it is.
            if (cptRegularisation.Length < paramLenghtCptDossier)
                cptRegularisation = cptRegularisation.PadRight(paramLenghtCptDossier, '0');

            return cptRegularisation;
        }

        /// <summary>
        /// Supprime les données de supervision/revision dans la table balance pour un compte donné.
        /// </summary>
        /// <param name="codeCompte">Code du compte</param>
        /// <param name="dateEcriture">Date de l'écriture</param>
        /// <param name="dateFinExercice">Date de fin d'exercice</param>
        private void SupprimerRevisionSupervision(string codeCompte, DateTime dateEcriture, DateTime dateFinExercice)
        {
            // Récupérer l'état actuel du compte dans la Balance
            var comptebalance = GetBalance(codeCompte);

            if (comptebalance == null)
                return;

            // Vérifier si la mise à jour est nécessaire
            bool dejaSuppr = (dateEcriture <= dateFinExercice)
                ? (comptebalance.BAL_REV == "N" && string.IsNullOrEmpty(comptebalance.COL_CODE_SUP))
                : (comptebalance.BAL_REV_NP1 == "N" && string.IsNullOrEmpty(comptebalance.COL_CODE_SUP_NP1));

            if (dejaSuppr)
                return;

            // Construire la requête SQL de mise à jour
            var setBuilder = new StringBuilder(128);
            setBuilder.Append("UPDATE BALANCE SET ");

            if (dateEcriture <= dateFinExercice)
                setBuilder.Append("BAL_REV = 'N', COL_CODE_REV = '', COL_CODE_SUP = '' ");
            else
                setBuilder.Append("BAL_REV_NP1 = 'N', COL_CODE_REV_NP1 = '', COL_CODE_SUP_NP1 = '' ");

            // Single quotes in the account code are doubled, because the code is concatenated into
            // the SQL text.
            setBuilder.Append("WHERE CPT_CODE = '").Append(codeCompte?.Replace("'", "''")).Append("'");

            // Exécuter la mise à jour
            _wscompta.Update(_wscompta.NomBaseCompta(), "BALANCE", setBuilder.ToString());
        }

        #endregion


        public List<ErreurEcriture> ControlerJournalEcriture(BRIDATOEntiteEcriture ecriture)
        {
            var erreurs = new List<ErreurEcriture>();

            if (string.IsNullOrWhiteSpace(ecriture.Journal))
            {
                erreurs.Add(ErreurEcriture.Construire(Enums.API.BRIDATOEnumErreursEcriture.JournalNonSpecifie));
                // Without a journal code no further check can run, so the method stops early.
                return erreurs;
            }

            if (!JournalExiste(ecriture.Journal))
            {
                erreurs.Add(ErreurEcriture.Construire(Enums.API.BRIDATOEnumErreursEcriture.JournalInexistant, ecriture.Journal));
                // Later checks need the journal record, so an unknown code stops the method here.
                return erreurs;
            }


            Journal journal = GetJournal(ecriture.Journal);

            // Journal bloqué
            if (JournalBloque(journal, this.DateEcriture(ecriture)))
            {
                erreurs.Add(ErreurEcriture.Construire(Enums.API.BRIDATOEnumErreursEcriture.JournalBloque, ecriture.Journal));
            }

            // Mode pièce unique
            if ((journal.JNL_TYPE == "P") && !this.JourUniqueEcriture(ecriture.LignesEcriture))
            {
                erreurs.Add(ErreurEcriture.Construire(Enums.API.BRIDATOEnumErreursEcriture.JourNonUniqueModePiece));
            }

            if ((journal.JNL_TYPE == "P") && !this.PieceUniqueEcriture(ecriture.LignesEcriture))
            {
                erreurs.Add(ErreurEcriture.Construire(Enums.API.BRIDATOEnumErreursEcriture.PieceNonUnique));
            }

            //GED sur bordereau de factures
            if ((journal.JNL_TYPE == "B") && !string.IsNullOrWhiteSpace(ecriture.ReferenceGed))
            {
                erreurs.Add(ErreurEcriture.Construire(Enums.API.BRIDATOEnumErreursEcriture.ReferenceGEDBordereau));
            }

            return erreurs;
        }
    }
}
