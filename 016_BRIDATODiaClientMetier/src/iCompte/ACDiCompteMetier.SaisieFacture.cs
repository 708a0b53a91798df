/*
 * Supplies the data behind an invoice entry screen: reference lists of journals, accounts, VAT
 * rates and payment modes, per-account details with net and VAT amounts derived from a gross
 * amount, and a check on an invoice piece number. RecupInfoClient and RecupInfoFournisseur follow
 * the same path. VerifierParametrageCompteTiers resolves the account and its referenced net
 * account. AjouterCptHt turns each net account into an entry carrying its VAT rate and category,
 * and further net accounts come from the other-net-account table. The first entry's VAT rate then
 * drives CalculMtHtTva. ChercherModeReglementTiers picks the payment mode from the account code's
 * first letter.
 */
using BRIDATO.DiaClient.Metier.iCompte.MetierCom;
using BRIDATO.Log;
using Bridato.UtilsDivers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.iCompte
{
    public partial class ACDiCompteMetier : IACDiCompteMetier, IACDiCompteMetierBase, IACDIcompteMetierAPI
    {
        /// <summary>
        /// Returns null for an empty code or one not starting with C or F. For 'C' it uses the
        /// first character of the matching account's Regl, falling back to 'R' when no account
        /// matches or Regl is empty. For 'F' it first looks for a payment mode on one of the
        /// supplier's banks, then on the supplier itself, then falls back to 'R'.
        /// </summary>
        private ICompte.Gestion.Entites.Dossier.ModeReglement ChercherModeReglementTiers(string cptCode)
        {
            if (string.IsNullOrEmpty(cptCode))
            {
                return null;
            }

            // The check is case-sensitive, so a code such as "c001" returns null instead of a
            // mode.
            if (!cptCode.StartsWith("C") && !cptCode.StartsWith("F"))
            {
                return null;
            }

            switch (cptCode[0])
            {
                case 'C':
                    var client = RecupTierssParCptCode(cptCode).FirstOrDefault();
                    if (client != null)
                    {
                        return RecupModeReglement(client.Regl.Length >= 1 ? client.Regl[0] : 'R');
                    }
                    else
                    {
                        return RecupModeReglement('R');
                    }
                case 'F':
                    var fournisseur = RecupTierssParCptCode(cptCode).FirstOrDefault();
                    if (fournisseur != null)
                    {
                        var banques = RecupBanquesParTierCode(fournisseur.Id);
                        if (banques != null && banques.Any())
                        {
                            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Banque banque = null;
                            // A BqeCode of zero or below means no preferred bank. A preferred bank
                            // that is not in the list also ends in the first bank being used.
                            if (fournisseur.BqeCode > 0)
                            {
                                banque = banques.Where(b => b.Id == fournisseur.BqeCode).FirstOrDefault();
                            }
                            if (banque == null)
                            {
                                banque = banques.FirstOrDefault();
                            }
                            // A chosen bank with an empty Regl does not end the lookup. Control
                            // falls through to the supplier's own Regl.
                            if (banque != null && banque.Regl.Length >= 1)
                            {
                                return RecupModeReglement(banque.Regl[0]);
                            }
                        }
                        return RecupModeReglement(fournisseur.Regl.Length >= 1 ? fournisseur.Regl[0] : 'R');
                    }
                    else
                    {
                        return RecupModeReglement('R');
                    }
            }

            return null;
        }

        /// <summary>
        /// Builds the reference data the entry form needs in one object: purchase and sales
        /// journals, suppliers and clients, VAT rates, whether a due-date schedule is on, and the
        /// payment modes.
        /// </summary>
        public BRIDATO.ICompte.Gestion.IDepot.JsonSaisieFacture RecupInfoSaisieFacture()
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LGMETIER, "RecupInfoSaisieFacture");
            BRIDATO.ICompte.Gestion.IDepot.JsonSaisieFacture json = new BRIDATO.ICompte.Gestion.IDepot.JsonSaisieFacture();
            var journaux = RecupJournals();
            json.journauxAchat = ChercherJournauxParNature(journaux, BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal.JnlNature.AC);
            json.journauxVente = ChercherJournauxParNature(journaux, BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Journal.JnlNature.VE);
            var comptes = RecupComptes();
            // Accounts flagged InterditSaisie are removed before the split, so they appear in
            // neither the supplier nor the client list.
            comptes = comptes.Where(c => c.InterditSaisie == false).ToArray();
            json.fournisseurs = ChercherFournisseurs(comptes);
            json.clients = ChercherClients(comptes);
            DateTime debutExercice = EnregDossier.DebEx0;
            // Keeps VAT rows with no validity date, stored as a date at or before 1899-12-30, plus
            // rows valid from the first financial year's start. Month and day are written without
            // zero padding, so a year starting on 1 March gives DATE('Y-3-1').
            var dt = this.ContexteD_Compta.TableTva.SelectEnrsParCondition($"(TVA_DATE_VALIDITE <= Date('1899-12-30') or TVA_DATE_VALIDITE >= DATE('{debutExercice.Year}-{debutExercice.Month}-{debutExercice.Day}'))", "", "");
            var tableTva = ContexteD_Compta.TableTva.Entites;
            List<ICompte.Gestion.Entites.Dossier.D_Compta.JsonTva> jsontvas = new List<ICompte.Gestion.Entites.Dossier.D_Compta.JsonTva>();
            foreach (var t in tableTva)
            {
                jsontvas.Add(t.ToJsonTva());
            }
            json.tvas = jsontvas.ToArray();
            // The schedule is on only when Ech is exactly "O"; any other value, including "o",
            // turns it off.
            json.echeancier = (!string.IsNullOrEmpty(EnregDossier.Ech)) && (EnregDossier.Ech == "O");
            json.modeReglements = RecupModeReglements();
            return json;
        }

        /// <summary>
        /// Resolves the client account, collects its net accounts with VAT and category, sets the
        /// payment mode, and splits montantTTC into net and VAT using the first net account's rate.
        /// On an error, msgErreur is set and the amounts are left unset.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.IDepot.JsonClient RecupInfoClient(DateTime dateFacture, string client, double montantTTC)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LGMETIER, $"RecupInfoClient --> dateFacture = {dateFacture.ToShortDateString()}, client = {client}, montantTTC = {montantTTC}");
            BRIDATO.ICompte.Gestion.Entites.IDepot.JsonClient info = new BRIDATO.ICompte.Gestion.Entites.IDepot.JsonClient();
            info.msgErreur = string.Empty;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compteClient = null;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compteHt = null;
            List<BRIDATO.ICompte.Gestion.Entites.IDepot.CompteHtTva> lstCptHtTva = new List<ICompte.Gestion.Entites.IDepot.CompteHtTva>();

            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] allCompte = RecupComptes();
            var allTva = RecupTvas();
            var allCategorie = RecupCategoriesDossierEnCours();

            // The ref outputs can be filled even when a message comes back. For example, a net
            // account without a VAT code still returns both accounts, so its entry is added below.
            info.msgErreur = VerifierParametrageCompteTiers(allCompte, client, montantTTC, ref compteClient, ref compteHt);
            if (compteHt != null)
            {
                AjouterCptHt(ref lstCptHtTva, compteHt, dateFacture, allTva, allCategorie);
            }
            if (compteClient != null)
            {
                info.compteClient = compteClient.Id;
                // Extra net accounts linked to this client, added after the main net account in
                // the order chosen below.
                var tableAutreHt = RecupAutreCompteHts().Where(a => a.CptCode == compteClient.Id).ToArray();

                // The sort key is one concatenated text value. All rows share the same CptCode, so
                // the order comes from Frequence (or Ordre) as text, then CptCodeHt.
                if (compteClient.HtAuto)
                {
                    tableAutreHt = tableAutreHt.OrderBy(a => a.CptCode + a.Frequence + a.CptCodeHt).ToArray();
                }
                else
                {
                    tableAutreHt = tableAutreHt.OrderBy(a => a.CptCode + a.Ordre + a.CptCodeHt).ToArray();
                }
                foreach (var ach in tableAutreHt)
                {
                    // Skips a net account already listed, such as the main one. Codes with no
                    // matching account are skipped silently.
                    var compteDejaPresent = lstCptHtTva.Find(c => c.poste.Id == ach.CptCodeHt);
                    if (compteDejaPresent == null)
                    {
                        compteHt = allCompte.FirstOrDefault(c => c.Id == ach.CptCodeHt);
                        if (compteHt != null)
                        {
                            AjouterCptHt(ref lstCptHtTva, compteHt, dateFacture, allTva, allCategorie);
                        }
                    }
                }
            }
            // The payment mode is set before any error return, so it is filled even when checks
            // fail.
            info.modeReglement = ChercherModeReglementTiers(client);
            var item = lstCptHtTva.FirstOrDefault();
            // Any collected entry discards the verification message. A clean verification always
            // adds the main net account, so item is non-null whenever execution passes the next
            // check.
            if (item != null)
            {
                info.msgErreur = string.Empty;
            }

            if (!string.IsNullOrEmpty(info.msgErreur))
            {
                return info;
            }
            if (item.poste != null)
            {
                // The rate is looked up again by code at the invoice date. It is null when the
                // entry has no VAT.
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Tva compteTva = (item.tva != null) ? ChercherTvaParCodeDate(allTva, item.tva.Code, dateFacture) : null;
                // Reverse-charge entries, taken from the account's IntraComm flag, skip every VAT
                // check and are computed with a zero rate.
                if (!item.AutoLiquidation)
                {
                    if (compteTva == null)
                    {
                        info.msgErreur = "Le paramétrage de TVA est incorrect !";
                    }
                    else if (!compteTva.Taux.HasValue)
                    {
                        info.msgErreur = "Le taux de TVA n'est pas renseigné !";
                    }
                    else if ((compteTva.Code != CODE_TVA_NON_AFFECTE) && (string.IsNullOrEmpty(compteTva.CptDeductible)))
                    {
                        info.msgErreur = "Le compte de TVA déductible n'est pas renseigné !";
                    }
                }

                if (!string.IsNullOrEmpty(info.msgErreur))
                {
                    return info;
                }

                // Reverse charge short-circuits before compteTva is read, so a null compteTva is
                // harmless here.
                var taux = (item.AutoLiquidation || !compteTva.Taux.HasValue) ? 0 : compteTva.Taux.Value;
                double mtHt = 0;
                double mtTva = 0;
                CalculMtHtTva(montantTTC, taux, out mtHt, out mtTva);
                info.montantHt = mtHt;
                info.montantTva = mtTva;
            }
            // The entries are returned even when poste was null and no amounts were computed.
            info.compteHtTva = lstCptHtTva.ToArray();
            return info;
        }

        /// <summary>
        /// Same flow as RecupInfoClient, applied to a supplier account and filling
        /// compteFournisseur instead of compteClient.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.IDepot.JsonFournisseur RecupInfoFournisseur(DateTime dateFacture, string fournisseur, double montantTTC)
        {
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LGMETIER, $"RecupInfoFournisseur --> dateFacture = {dateFacture.ToShortDateString()}, fournisseur = {fournisseur}, montantTTC = {montantTTC}");
            BRIDATO.ICompte.Gestion.Entites.IDepot.JsonFournisseur info = new BRIDATO.ICompte.Gestion.Entites.IDepot.JsonFournisseur();
            info.msgErreur = string.Empty;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compteFournisseur = null;
            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compteHt = null;
            List<BRIDATO.ICompte.Gestion.Entites.IDepot.CompteHtTva> lstCptHtTva = new List<ICompte.Gestion.Entites.IDepot.CompteHtTva>();

            BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] allCompte = RecupComptes();
            var allTva = RecupTvas();
            var allCategorie = RecupCategoriesDossierEnCours();

            info.msgErreur = VerifierParametrageCompteTiers(allCompte, fournisseur, montantTTC, ref compteFournisseur, ref compteHt);
            if (compteHt != null)
            {
                AjouterCptHt(ref lstCptHtTva, compteHt, dateFacture, allTva, allCategorie);
            }
            if (compteFournisseur != null)
            {
                info.compteFournisseur = compteFournisseur.Id;
                var tableAutreHt = RecupAutreCompteHts().Where(a => a.CptCode == compteFournisseur.Id).ToArray();

                if (compteFournisseur.HtAuto)
                {
                    tableAutreHt = tableAutreHt.OrderBy(a => a.CptCode + a.Frequence + a.CptCodeHt).ToArray();
                }
                else
                {
                    tableAutreHt = tableAutreHt.OrderBy(a => a.CptCode + a.Ordre + a.CptCodeHt).ToArray();
                }
                foreach (var ach in tableAutreHt)
                {
                    var compteDejaPresent = lstCptHtTva.Find(c => c.poste.Id == ach.CptCodeHt);
                    if (compteDejaPresent == null)
                    {
                        compteHt = allCompte.FirstOrDefault(c => c.Id == ach.CptCodeHt);
                        if (compteHt != null)
                        {
                            AjouterCptHt(ref lstCptHtTva, compteHt, dateFacture, allTva, allCategorie);
                        }
                    }
                }
            }
            // For a supplier, the mode can come from its bank before its own Regl.
            info.modeReglement = ChercherModeReglementTiers(fournisseur);
            var item = lstCptHtTva.FirstOrDefault();
            if (item != null)
            {
                info.msgErreur = string.Empty;
            }

            if (!string.IsNullOrEmpty(info.msgErreur))
            {
                return info;
            }
            if (item.poste != null)
            {
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Tva compteTva = (item.tva != null) ? ChercherTvaParCodeDate(allTva, item.tva.Code, dateFacture) : null;
                if (!item.AutoLiquidation)
                {
                    if (compteTva == null)
                    {
                        info.msgErreur = "Le paramétrage de TVA est incorrect !";
                    }
                    else if (!compteTva.Taux.HasValue)
                    {
                        info.msgErreur = "Le taux de TVA n'est pas renseigné !";
                    }
                    else if ((compteTva.Code != CODE_TVA_NON_AFFECTE) && (string.IsNullOrEmpty(compteTva.CptDeductible)))
                    {
                        info.msgErreur = "Le compte de TVA déductible n'est pas renseigné !";
                    }
                }

                if (!string.IsNullOrEmpty(info.msgErreur))
                {
                    return info;
                }

                var taux = (item.AutoLiquidation || !compteTva.Taux.HasValue) ? 0 : compteTva.Taux.Value;
                double mtHt = 0;
                double mtTva = 0;
                CalculMtHtTva(montantTTC, taux, out mtHt, out mtTva);
                info.montantHt = mtHt;
                info.montantTva = mtTva;
            }
            info.compteHtTva = lstCptHtTva.ToArray();
            return info;
        }

        /// <summary>
        /// Returns the first problem found as a user message, or an empty string. It checks the
        /// code, then that the amount is not NaN, then the account, its CompteRef and the
        /// referenced net account's VAT code. compteTiers and compteHt are assigned as soon as they
        /// are found.
        /// </summary>
        private string VerifierParametrageCompteTiers(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte[] tableCompte, string cptCode, double mtTTC, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compteTiers, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Compte compteHt)
        {
            string msgErreur = string.Empty;

            // Only used to word the messages: "client" for C, "fournisseur" for F, a generic
            // wording otherwise.
            string typeCompte = "tiers";
            if (!string.IsNullOrEmpty(cptCode) && cptCode.Length >= 1)
            {
                switch (cptCode[0])
                {
                    case 'C':
                        typeCompte = "client";
                        break;
                    case 'F':
                        typeCompte = "fournisseur";
                        break;
                    default:
                        typeCompte = "client ou fournisseur";
                        break;
                }
            }

            if (string.IsNullOrEmpty(cptCode))
            {
                msgErreur = $"Le compte {typeCompte} n'est pas renseigné !";
            }
            else if (double.IsNaN(mtTTC))
            {
                msgErreur = "Le montant TTC est incorrect !";
            }
            else
            {
                // Codes are matched exactly against Id, with no trimming or case folding.
                compteTiers = tableCompte.FirstOrDefault(c => c.Id == cptCode);
                if (compteTiers == null)
                {
                    msgErreur = $"Le compte {typeCompte} n'existe pas !";
                }
                else if (string.IsNullOrEmpty(compteTiers.CompteRef))
                {
                    msgErreur = $"Le compte {typeCompte} n'as pas de compte HT associé !";
                }
                else
                {
                    var rfqCpt = compteTiers.CompteRef;
                    compteHt = tableCompte.FirstOrDefault(c => c.Id == rfqCpt);
                    if (compteHt == null)
                    {
                        msgErreur = "Le compte HT n'existe pas !";
                    }
                    else if (string.IsNullOrEmpty(compteHt.TvaCode))
                    {
                        msgErreur = "Le compte HT n'est pas paramétré en TVA !";
                    }
                }
            }
            return msgErreur;
        }

        /// <summary>
        /// Appends one entry for the given net account. Null is ignored. VAT and category are null
        /// when no rate is valid on the date or no category matches.
        /// </summary>
        private void AjouterCptHt(ref List<ICompte.Gestion.Entites.IDepot.CompteHtTva> lst, ICompte.Gestion.Entites.Dossier.D_Compta.Compte compteHt, DateTime date, ICompte.Gestion.Entites.Dossier.D_Compta.Tva[] tableTva, ICompte.Gestion.Entites.Commun.C_Compta.Categorie[] tableCategorie)
        {
            if (compteHt == null)
            {
                return;
            }
            ICompte.Gestion.Entites.IDepot.CompteHtTva iht = new ICompte.Gestion.Entites.IDepot.CompteHtTva();
            iht.poste = compteHt.ToPoste();
            var tva = ChercherTvaParCodeDate(tableTva, compteHt.TvaCode, date);
            iht.tva = (tva != null) ? tva.ToJsonTva() : null;
            var categ = ChercherCategParCompte(tableCategorie, iht.poste.Id);
            iht.categorie = (categ != null) ? categ.ToJsonCategorie() : null;
            iht.AutoLiquidation = compteHt.IntraComm;
            lst.Add(iht);
        }

        /// <summary>
        /// Net amount is gross divided by 1 + rate/100, rounded. VAT is the rounded difference, so
        /// net plus VAT equals the rounded gross. For example, 120 at 20 gives 100 and 20, and a
        /// zero rate gives net equal to gross with zero VAT.
        /// </summary>
        private void CalculMtHtTva(double mtTTC, double txTva, out double mtHt, out double mtTva)
        {
            mtTTC = mtTTC.ArrondiMonnetaire();

            mtHt = (mtTTC / (1 + (txTva / 100))).ArrondiMonnetaire();

            // A zero net amount, as from a zero gross, forces VAT to zero.
            mtTva = (mtHt == 0) ? 0 : (mtTTC - mtHt).ArrondiMonnetaire();
        }

        /// <summary>
        /// Returns true (accepted) for a blank piece, an unknown journal, or a journal that is
        /// neither purchase nor sales. Otherwise the COM component decides. A missing date defaults
        /// to today.
        /// </summary>
        public bool VerifierPieceFacture(string piece, string jnlCode, DateTime? dateEcriture, string cptFournisseur = "", int ecrCode = -1)
        {
            if (string.IsNullOrWhiteSpace(piece))
                return true;
            if (!dateEcriture.HasValue)
                dateEcriture = DateTime.Today;
            BRIDATOLog.Log(BRIDATOEnumLogMetier.LGMETIER, $"VerifierPieceFacture --> piece = {piece}, jnlCode = {jnlCode}, dateEcriture = {dateEcriture.Value.ToShortDateString()}, ecrCode = {ecrCode}, cptFournisseur = {cptFournisseur}");
            // The COM session opens with the system account before the journal is looked up. It is
            // disposed on every return path by the using block.
            using (MetierICompteCOM meti = new MetierICompteCOM(CnxD_Compta.host, CnxD_Compta.port, CnxD_Compta.database, CompteSystem.user, CompteSystem.password, DossierEnCours, false, log))
            {
                var jnl = RecupJournal(jnlCode);
                if (jnl != null)
                {
                    switch (jnl.GetNature())
                    {
                        case ICompte.Gestion.Entites.Dossier.D_Compta.Journal.JnlNature.AC:
                            return meti.ExecuterFonctioniCompteCOM(ic => ic.VerifierPiece(piece, jnlCode, dateEcriture.Value, ecrCode, cptFournisseur));
                        case ICompte.Gestion.Entites.Dossier.D_Compta.Journal.JnlNature.VE:
                            // Sales journals are checked without a supplier account, so
                            // cptFournisseur only affects purchase journals.
                            return meti.ExecuterFonctioniCompteCOM(ic => ic.VerifierPiece(piece, jnlCode, dateEcriture.Value, ecrCode, string.Empty));
                    }
                }
                return true;
            }
        }
    }
}
