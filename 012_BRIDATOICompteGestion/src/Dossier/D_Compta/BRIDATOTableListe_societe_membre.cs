/*
 * Links ListeSocieteMembre entities to the rows of their table. Entities are turned into records
 * for saving, and saved or loaded records are turned back into entities. Deletions first remove
 * the linked rows in the detail table through a helper table that is created lazily and tied to
 * the current connection, and only then delete the main rows. Saving an entity with a nonzero Id
 * first loads the existing row, so the entity updates that row instead of inserting a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.SQL;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta {
    /// <summary>
    /// Typed table for BRIDATOEnrListe_societe_membre. The base class holds the connection (cnx)
    /// and the loaded records (enregistrements), which the members below read and refill.
    /// </summary>
    public class BRIDATOTableListe_societe_membre : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrListe_societe_membre> {
        
        /// <summary>
        /// Cache for the linked detail table. Read it only through TableDetail_soc_membreLiee so
        /// that it is rebuilt when the connection changes.
        /// </summary>
        private BRIDATOTableDetail_soc_membre tableDetail_soc_membreLiee;
        /// <summary>
        /// A call that passes only a connection binds here rather than to the overload with the
        /// optional parameter, because C# prefers the candidate that needs no default value. Both
        /// constructors then pass false for barchive.
        /// </summary>
        public BRIDATOTableListe_societe_membre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) {
        }
        public BRIDATOTableListe_societe_membre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {
        }
        /// <summary>
        /// Tells the base class which record type to create when it reads rows.
        /// </summary>
        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrListe_societe_membre); }
        #region table liées
        /// <summary>
        /// Gives the linked detail table, built on the same connection as this table, so cascaded
        /// deletions run against the same database as the main deletion.
        /// </summary>
        private BRIDATOTableDetail_soc_membre TableDetail_soc_membreLiee {
            get {
                // The table is rebuilt when it is missing or when its connection differs from the
                // current cnx. A cached instance from an older connection is never reused.
                if (tableDetail_soc_membreLiee == null || tableDetail_soc_membreLiee.getCnx() != cnx) {
                    tableDetail_soc_membreLiee = new BRIDATOTableDetail_soc_membre(cnx);
                }
                return tableDetail_soc_membreLiee;
            }
        }
        #endregion
        /// <summary>
        /// Retourne les entités chargées dans cette table
        /// </summary>
        public ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre[] Entites {
            // Converts the loaded records again on every read, so each access returns a new array
            // of new entities. Later edits to those entities do not reach the records.
            get { return EnrsToEntites(enregistrements); }
        }

        #region conversion entite et enregistrement

        /// <summary>
        /// Copies every entity field onto the record's properties, so any rules in those setters
        /// apply to each value. The id is copied as well, so the record keeps the entity's key.
        /// </summary>
        private static void CopieEntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre entite, ref BRIDATOEnrListe_societe_membre enr) {
            enr.iId = entite.Id;
            enr.sDosCode = entite.DosCode;
            enr.sDosSiren = entite.DosSiren;
            enr.sDosNic = entite.DosNic;
            enr.sDosRs = entite.DosRs;
            enr.sStaCode = entite.StaCode;
            enr.sNumVoie = entite.NumVoie;
            enr.sNatVoie = entite.NatVoie;
            enr.sHameau = entite.Hameau;
            enr.sCplt = entite.Cplt;
            enr.sCpltSiege = entite.CpltSiege;
            enr.sPostal = entite.Postal;
            enr.sBureau = entite.Bureau;
            enr.sPays = entite.Pays;
            enr.sNumVoieSiege = entite.NumVoieSiege;
            enr.sNatVoieSiege = entite.NatVoieSiege;
            enr.sHameauSiege = entite.HameauSiege;
            enr.sPostalSiege = entite.PostalSiege;
            enr.sBureauSiege = entite.BureauSiege;
            enr.sPaysSiege = entite.PaysSiege;
            enr.rTxDetDir2029b = entite.TxDetDir2029b;
            enr.rTxDetInd2029b = entite.TxDetInd2029b;
            enr.rCreditImpot2058cg = entite.CreditImpot2058cg;
            enr.rRedImpot2058cg = entite.RedImpot2058cg;
            enr.rAutresCredits2058cg = entite.AutresCredits2058cg;
            enr.rAvoirsFiscaux2058cg = entite.AvoirsFiscaux2058cg;
            enr.rCreancesCedees2058cg = entite.CreancesCedees2058cg;
            enr.rCreancesUtilisees2058cg = entite.CreancesUtilisees2058cg;
            enr.rImmoAlloueesAnt2058sg = entite.ImmoAlloueesAnt2058sg;
            enr.rImmoRecuesAnt2058sg = entite.ImmoRecuesAnt2058sg;
            enr.rSubCreaDedAnt2058sg = entite.SubCreaDedAnt2058sg;
            enr.rSubCreaNonDedAnt2058sg = entite.SubCreaNonDedAnt2058sg;
            enr.rSubCreaRecusAnt2058sg = entite.SubCreaRecusAnt2058sg;
            enr.rImmoAllouees2058sg = entite.ImmoAllouees2058sg;
            enr.rImmoRecues2058sg = entite.ImmoRecues2058sg;
            enr.rSubCreaDed2058sg = entite.SubCreaDed2058sg;
            enr.rSubCreaNonDed2058sg = entite.SubCreaNonDed2058sg;
            enr.rSubCreaRecus2058sg = entite.SubCreaRecus2058sg;
            enr.rBenefice2058ts = entite.Benefice2058ts;
            enr.rDeficit2058ts = entite.Deficit2058ts;
            enr.rPmValues2058ts = entite.PmValues2058ts;
            enr.bCesseeMembre = entite.CesseeMembre;
            enr.rCreditImpotPv2058cg = entite.CreditImpotPv2058cg;
            enr.rCreditImpotFam2058cg = entite.CreditImpotFam2058cg;
            enr.rCreditImpotApp2058cg = entite.CreditImpotApp2058cg;
            enr.sAutresCreditsNat2058cg = entite.AutresCreditsNat2058cg;
            enr.sFormJuridique = entite.FormJuridique;
            enr.sTri = entite.Tri;
            enr.bPremEx = entite.PremEx;
            enr.rVentil12058cg = entite.Ventil12058cg;
            enr.rVentil22058cg = entite.Ventil22058cg;
            enr.rVentil32058cg = entite.Ventil32058cg;
            enr.rDueN = entite.DueN;
            enr.rImputableNm1 = entite.ImputableNm1;
            enr.rImputableNm2 = entite.ImputableNm2;
            enr.rImputableNm3 = entite.ImputableNm3;
            enr.rDeduitIsNm1 = entite.DeduitIsNm1;
            enr.rDeduitIsNm2 = entite.DeduitIsNm2;
            enr.rDeduitIsNm3 = entite.DeduitIsNm3;
            enr.rPmValues082058ts = entite.PmValues082058ts;
            enr.dDebEx = entite.DebEx;
            enr.dFinEx = entite.FinEx;
            enr.rPmValues1652058ts = entite.PmValues1652058ts;
            enr.rPmValuesAutres1652058ts = entite.PmValuesAutres1652058ts;
            enr.rCa2058rg = entite.Ca2058rg;
            enr.bTmpSocInter2029bbis = entite.TmpSocInter2029bbis;
            enr.bCesseeMembreNp1 = entite.CesseeMembreNp1;
            enr.bPremExNp1 = entite.PremExNp1;
            enr.rTxDetDir2029bbis = entite.TxDetDir2029bbis;
            enr.rTxDetInd2029bbis = entite.TxDetInd2029bbis;
            enr.dDateSortie2058ifa = entite.DateSortie2058ifa;
            enr.rCol12902 = entite.Col12902;
            enr.rCol22902 = entite.Col22902;
            enr.rCol32902 = entite.Col32902;
            enr.rCol42902 = entite.Col42902;
            enr.rCol52902 = entite.Col52902;
            enr.rCreditImpotCompetEmploi = entite.CreditImpotCompetEmploi;
            enr.iLsm2029binfossoc = entite.Lsm2029binfossoc;
            enr.iLsm2029bbisinfossoc = entite.Lsm2029bbisinfossoc;
            enr.rImpEtr2029bbis = entite.ImpEtr2029bbis;
            enr.bRaz2257 = entite.Raz2257;
            enr.bRaz2258 = entite.Raz2258;
        }

        /// <summary>
        /// The exact reverse of CopieEntiteToEnr. A field added to one method must also be added to
        /// the other, or it will be lost in a round trip.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrListe_societe_membre enr, ref ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre entite) {
            entite.Id = enr.iId;
            entite.DosCode = enr.sDosCode;
            entite.DosSiren = enr.sDosSiren;
            entite.DosNic = enr.sDosNic;
            entite.DosRs = enr.sDosRs;
            entite.StaCode = enr.sStaCode;
            entite.NumVoie = enr.sNumVoie;
            entite.NatVoie = enr.sNatVoie;
            entite.Hameau = enr.sHameau;
            entite.Cplt = enr.sCplt;
            entite.CpltSiege = enr.sCpltSiege;
            entite.Postal = enr.sPostal;
            entite.Bureau = enr.sBureau;
            entite.Pays = enr.sPays;
            entite.NumVoieSiege = enr.sNumVoieSiege;
            entite.NatVoieSiege = enr.sNatVoieSiege;
            entite.HameauSiege = enr.sHameauSiege;
            entite.PostalSiege = enr.sPostalSiege;
            entite.BureauSiege = enr.sBureauSiege;
            entite.PaysSiege = enr.sPaysSiege;
            entite.TxDetDir2029b = enr.rTxDetDir2029b;
            entite.TxDetInd2029b = enr.rTxDetInd2029b;
            entite.CreditImpot2058cg = enr.rCreditImpot2058cg;
            entite.RedImpot2058cg = enr.rRedImpot2058cg;
            entite.AutresCredits2058cg = enr.rAutresCredits2058cg;
            entite.AvoirsFiscaux2058cg = enr.rAvoirsFiscaux2058cg;
            entite.CreancesCedees2058cg = enr.rCreancesCedees2058cg;
            entite.CreancesUtilisees2058cg = enr.rCreancesUtilisees2058cg;
            entite.ImmoAlloueesAnt2058sg = enr.rImmoAlloueesAnt2058sg;
            entite.ImmoRecuesAnt2058sg = enr.rImmoRecuesAnt2058sg;
            entite.SubCreaDedAnt2058sg = enr.rSubCreaDedAnt2058sg;
            entite.SubCreaNonDedAnt2058sg = enr.rSubCreaNonDedAnt2058sg;
            entite.SubCreaRecusAnt2058sg = enr.rSubCreaRecusAnt2058sg;
            entite.ImmoAllouees2058sg = enr.rImmoAllouees2058sg;
            entite.ImmoRecues2058sg = enr.rImmoRecues2058sg;
            entite.SubCreaDed2058sg = enr.rSubCreaDed2058sg;
            entite.SubCreaNonDed2058sg = enr.rSubCreaNonDed2058sg;
            entite.SubCreaRecus2058sg = enr.rSubCreaRecus2058sg;
            entite.Benefice2058ts = enr.rBenefice2058ts;
            entite.Deficit2058ts = enr.rDeficit2058ts;
            entite.PmValues2058ts = enr.rPmValues2058ts;
            entite.CesseeMembre = enr.bCesseeMembre;
            entite.CreditImpotPv2058cg = enr.rCreditImpotPv2058cg;
            entite.CreditImpotFam2058cg = enr.rCreditImpotFam2058cg;
            entite.CreditImpotApp2058cg = enr.rCreditImpotApp2058cg;
            entite.AutresCreditsNat2058cg = enr.sAutresCreditsNat2058cg;
            entite.FormJuridique = enr.sFormJuridique;
            entite.Tri = enr.sTri;
            entite.PremEx = enr.bPremEx;
            entite.Ventil12058cg = enr.rVentil12058cg;
            entite.Ventil22058cg = enr.rVentil22058cg;
            entite.Ventil32058cg = enr.rVentil32058cg;
            entite.DueN = enr.rDueN;
            entite.ImputableNm1 = enr.rImputableNm1;
            entite.ImputableNm2 = enr.rImputableNm2;
            entite.ImputableNm3 = enr.rImputableNm3;
            entite.DeduitIsNm1 = enr.rDeduitIsNm1;
            entite.DeduitIsNm2 = enr.rDeduitIsNm2;
            entite.DeduitIsNm3 = enr.rDeduitIsNm3;
            entite.PmValues082058ts = enr.rPmValues082058ts;
            entite.DebEx = enr.dDebEx;
            entite.FinEx = enr.dFinEx;
            entite.PmValues1652058ts = enr.rPmValues1652058ts;
            entite.PmValuesAutres1652058ts = enr.rPmValuesAutres1652058ts;
            entite.Ca2058rg = enr.rCa2058rg;
            entite.TmpSocInter2029bbis = enr.bTmpSocInter2029bbis;
            entite.CesseeMembreNp1 = enr.bCesseeMembreNp1;
            entite.PremExNp1 = enr.bPremExNp1;
            entite.TxDetDir2029bbis = enr.rTxDetDir2029bbis;
            entite.TxDetInd2029bbis = enr.rTxDetInd2029bbis;
            entite.DateSortie2058ifa = enr.dDateSortie2058ifa;
            entite.Col12902 = enr.rCol12902;
            entite.Col22902 = enr.rCol22902;
            entite.Col32902 = enr.rCol32902;
            entite.Col42902 = enr.rCol42902;
            entite.Col52902 = enr.rCol52902;
            entite.CreditImpotCompetEmploi = enr.rCreditImpotCompetEmploi;
            entite.Lsm2029binfossoc = enr.iLsm2029binfossoc;
            entite.Lsm2029bbisinfossoc = enr.iLsm2029bbisinfossoc;
            entite.ImpEtr2029bbis = enr.rImpEtr2029bbis;
            entite.Raz2257 = enr.bRaz2257;
            entite.Raz2258 = enr.bRaz2258;
        }

        /// <summary>
        /// Converti une entité en enregistrement
        /// </summary>
        /// <param name="entite">l'entité à convertir</param>
        /// <returns>L'enregistrement correspondant</returns>
        public BRIDATOEnrListe_societe_membre EntiteToEnr(ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre entite) {
            // A null entity gives a null record, not an exception. The collection overload skips
            // nulls before it gets here.
            if (entite == null) { return null; }
            // Id 0 means a new row, so a blank record is made without a query. Any other Id is
            // looked up so the copy updates the existing row.
            BRIDATOEnrListe_societe_membre enr = entite.Id == 0 ? new BRIDATOEnrListe_societe_membre() : SelectUnEnregistrement(entite.Id);
            // Not found with a positive Id, such as 42, throws. Not found with a negative Id, such
            // as -1, falls back to a new blank record, the same as Id 0.
            if (enr == null) {
                if (entite.Id > 0) {
                    throw new Exception($"Impossible de trouver de ListeSocieteMembre avec l'id : {entite.Id}");
                }
                enr = new BRIDATOEnrListe_societe_membre();
            }
            // The copy overwrites every mapped field of the loaded record, so a value the entity
            // leaves at its default replaces what was stored.
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// Converti une liste d'entité en enregistrements
        /// </summary>
        /// <param name="entites">Les entités à convertir</param>
        /// <returns>Les enregistrements correspondants</returns>
        public BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOEnrListe_societe_membre[] EntiteToEnr(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre> entites) {
            // recupAll runs once before any entity is converted, ahead of the per-entity lookups
            // in the single overload.
            recupAll();
            List<BRIDATOEnrListe_societe_membre> enregistrements = new List<BRIDATOEnrListe_societe_membre>();
            foreach (ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre entite in entites) {
                // Null entities are dropped, so the result can be shorter than the input and its
                // positions may not match it.
                if (entite != null) {
                    enregistrements.Add(this.EntiteToEnr(entite));
                }
            }
            return enregistrements.ToArray();
        }

        /// <summary>
        /// Converti un enregistrement en entité
        /// </summary>
        /// <param name="enr">L'enregistrement à convertir</param>
        /// <returns>Le entité correspondant</returns>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre EnrToEntite(BRIDATOEnrListe_societe_membre enr) {
            // Null in, null out. EnrsToEntites relies on this.
            if (enr == null) { return null; }
            ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre entite = new ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Converti une liste d'enregistrements en entités
        /// </summary>
        /// <param name="enrs">Les enregistrements à convertir</param>
        /// <returns>Les entités correspondants</returns>
        public static ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre[] EnrsToEntites(IEnumerable<BRIDATOEnrListe_societe_membre> enrs) {
            List<ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre> entites = new List<ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre>();
            foreach (BRIDATOEnrListe_societe_membre enr in enrs) {
                // Unlike the list form of EntiteToEnr, nulls are kept here as null entries, so the
                // output matches the input one to one.
                entites.Add(EnrToEntite(enr));
            }
            return entites.ToArray();
        }
        #endregion

        #region gestion sauvegarde

        /// <summary>
        /// Sauvegarde l'entite sur le serveur en fonction de son iD si il est différent de zéro
        /// Si l'id est de zéro, alors il n'esite pas. Sinon il est mis à jour.
        /// </summary>
        /// <param name="entite">l'entité à sauvegarder</param>
        /// <returns> Retourne l'entité sauvegardée </returns>
        public ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre SauvegardeEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre entite) {
            // Throws rather than returning null, because EntiteToEnr would otherwise pass null on
            // to the save.
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // Round trip: entity to record (loaded or new), base save, then a fresh entity built
            // from the saved record. The caller gets a new object carrying whatever the save wrote
            // back; the input entity is not updated.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Sauvegarde la liste d'entite souhaitée en une seul fois avec blocage de la table sur le serveur
        /// Utilise la méthode SauvegardeEnregistrement en mode transactionnel
        /// </summary>
        /// <param name="entites">La liste des entites à sauvegarder</param>
        public ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre[] SauvegardeEnregistrements(IEnumerable<ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre> entites) {
            // All conversions run before anything is saved. An unknown positive Id throws here,
            // before the base save is called for any record.
            BRIDATOEnrListe_societe_membre[] enrs = EntiteToEnr(entites);
            // The result comes from the records the base save returns, so null entities skipped
            // during conversion do not appear in it.
            return EnrsToEntites(this.SauvegardeEnregistrements(enrs));
        }

        #endregion

        /// <summary>
        /// Charge une entité en fonction de sa clé primaire
        /// </summary>
        /// <param name="clePrimaire">Valeur de la clé primaire</param>
        /// <returns></returns>
        public ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre SelectUneEntite(object clePrimaire) {
            // Returns null when no row matches, because EnrToEntite passes null through.
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #region suppression
        /// <summary>
        /// Cascade helpers: remove the detail rows linked to the given ids. They run before the
        /// main rows are deleted.
        /// </summary>
        private void SupprimerEnregistrementsLies(int id) {
            TableDetail_soc_membreLiee.DeleteParLsmCode(id);
        }
        private void SupprimerEnregistrementsLies(IEnumerable<int> ids) {
            TableDetail_soc_membreLiee.DeleteParLsmCode(ids);
        }

        /// <summary>
        /// Linked detail rows go first, using the record's iId, and only then is the record itself
        /// deleted.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrListe_societe_membre enregistrement) {
            SupprimerEnregistrementsLies(enregistrement.iId);
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire) {
            // An int key is used directly as the id. Any other key type is looked up first to find
            // its iId. If no row matches, no linked rows are removed, but the base delete still
            // runs.
            if (clePrimaire is int i) {
                SupprimerEnregistrementsLies(i);
            } else {
                BRIDATOEnrListe_societe_membre enr = SelectUnEnregistrement(clePrimaire);
                if (enr != null) {
                    SupprimerEnregistrementsLies(enr.iId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition) {
            // The select fills enregistrements with the rows that match the condition, and their
            // ids drive the linked deletion. With zero matches nothing is cascaded. The records
            // loaded earlier are replaced.
            if (base.SQLSelectEnregistrements(condition, "", "") > 0) {
                // Inside this method, enregistrements is the base-class field just filled by the
                // select.
                SupprimerEnregistrementsLies(from e in enregistrements select e.iId);
            }
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrListe_societe_membre[] enregistrements) {
            // Null or empty input counts as success, with no database call and no cascade.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }

            // Here enregistrements is the parameter, which hides the field, so ids come from the
            // array passed in.
            SupprimerEnregistrementsLies(from e in enregistrements select e.iId);
            return base.DeleteEnregistrements(enregistrements);
        }


        /// <summary>
        /// entite.Id is an int, so this call binds to DeleteEnregistrement(int) below, not to the
        /// object override. The deletion therefore goes through the condition-based path.
        /// </summary>
        public bool DeleteEnregistrement(ICompte.Gestion.Entites.Dossier.D_Compta.ListeSocieteMembre entite) {
            return DeleteEnregistrement(entite.Id);
        }

        /// <summary>
        /// Builds a condition on the column mapped to iId and deletes through
        /// DeleteEnregistrements(string), which cascades first. For example, id 42 gives
        /// "(&lt;column&gt;=42)". A call with an int literal resolves here rather than to the
        /// object override.
        /// </summary>
        public bool DeleteEnregistrement(int id) {
            return DeleteEnregistrements($"({typeof(BRIDATOEnrListe_societe_membre).ChampPourRequete("iId")}={id})");
        }
        #endregion
    }
}
