/*
 * Maps Budget entities to and from BUDGET records, and adds lookups and deletes by budget code on
 * top of the generic table base. Saving goes entity to record through EntiteToEnr, which loads the
 * stored row for a nonzero Id or starts a new one, then through the base save, and then back to a
 * fresh entity. Lookups reload the table's held records and convert them. The delete overrides
 * remove only BUDGET rows, with no linked table. The record class cuts BS_CODE to 16 characters
 * and BU_CPT to 13, and it reports each real change to the modification history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta {
	/// <summary>
    /// Comptes
    /// BudgetTable
    /// </summary>
    public class BRIDATOTableBudget : BRIDATOTable<BRIDATOEnrBudget> {

        /// <summary>
        /// A call with only a connection resolves here instead of the optional-argument
        /// constructor, and it always opens the non-archive table.
        /// </summary>
        public BRIDATOTableBudget(BRIDATOBddCnx bddcnx) : base(bddcnx, false) {
        }

        public BRIDATOTableBudget(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {
        }

        protected override Type getTypeEnregistrement() {
            return typeof(BRIDATOEnrBudget);
        }

        /// <summary>
        /// Doubles single quotes for a quoted SQL literal: D'AZ becomes D''AZ. Null stays null and
        /// is formatted as empty text.
        /// </summary>
        private static string EchappeValeur(string valeur) {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        #region Méthodes pour les Entités

        /// <summary>
        /// Converts the records left by the last select without querying again.
        /// </summary>
        public Budget[] Entites {
            get {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Copies all six mapped fields. The record setters cut BsCode to 16 characters and Cpt to
        /// 13.
        /// </summary>
        private void CopieEntiteToEnr(Budget entite, ref BRIDATOEnrBudget enr) {
            enr.iId = entite.Id;
            enr.sBsCode = entite.BsCode;
            enr.iAnnee = entite.Annee;
            enr.iMois = entite.Mois;
            enr.rMt = entite.Mt;
            enr.sCpt = entite.Cpt;
        }

        private static void CopieEnrToEntite(BRIDATOEnrBudget enr, ref Budget entite) {
            entite.Id = enr.iId;
            entite.BsCode = enr.sBsCode;
            entite.Annee = enr.iAnnee;
            entite.Mois = enr.iMois;
            entite.Mt = enr.rMt;
            entite.Cpt = enr.sCpt;
        }

        public BRIDATOEnrBudget EntiteToEnr(Budget entite) {
            if(entite == null) {
                return null;
            }
            // Id 0 starts a new budget line. Any other Id loads the stored row so the entity's
            // values are copied onto it.
            BRIDATOEnrBudget enr = entite.Id == 0 ? new BRIDATOEnrBudget() : SelectUnEnregistrement(entite.Id);
            if(enr == null) {
                // A positive Id with no stored row throws, while a negative one falls back to a
                // new record.
                if(entite.Id > 0) {
                    throw new Exception(string.Format("Impossible de trouver de Budget avec l'id : {0}", entite.Id));
                } else {
                    enr = new BRIDATOEnrBudget();
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrBudget[] EntiteToEnr(IEnumerable<Budget> entites) {
            // recupAll runs once, before the per-entity lookups.
            recupAll();
            List<BRIDATOEnrBudget> enrs = new List<BRIDATOEnrBudget>();
            foreach(var entite in entites) {
                // Null entities are dropped, so the result may be shorter than the input.
                if(entite != null) {
                    enrs.Add(EntiteToEnr(entite));
                }
            }
            return enrs.ToArray();
        }

        public static Budget EnrToEntite(BRIDATOEnrBudget enr) {
            if(enr == null) {
                return null;
            }
            Budget entite = new Budget();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Budget[] EnrsToEntites(IEnumerable<BRIDATOEnrBudget> enrs) {
            List<Budget> entites = new List<Budget>();
            foreach(var enr in enrs) {
                // Null records stay as null in the same position.
                entites.Add(enr == null ? null : EnrToEntite(enr));
            }
            return entites.ToArray();
        }

        public Budget SauvegardeEnregistrement(Budget entite) {
            if(entite == null) {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // Returns a new entity built from the record the base save returns. The entity passed
            // in is not updated here.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Budget[] SauvegardeEnregistrements(IEnumerable<Budget> entites) {
            BRIDATOEnrBudget[] enrs = EntiteToEnr(entites);
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        
        public Budget SelectUneEntite(object clePrimaire) {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #region SelectParBsCode
        public BRIDATOEnrBudget[] SelectEnrsParBsCode(string idLie) {
            // Reloads enregistrements with the rows whose BS_CODE equals the escaped code and
            // returns them. A null code matches ''.
            SQLSelectEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrBudget).ChampPourRequete("sBsCode"), EchappeValeur(idLie)), "", "");
            return enregistrements;
        }

        public BRIDATOEnrBudget[] SelectEnrsParBsCode(IEnumerable<string> idsLies) {
            // An empty or null list returns no rows without a query, since "IN ()" is not valid
            // SQL.
            if(idsLies == null || idsLies.Count() == 0) {
                return new BRIDATOEnrBudget[0];
            }
            string tabIds = "";
            foreach(var id in idsLies) {
                // Elements must be non-null, because ToString is called on each one.
                tabIds += ", '" + EchappeValeur(id.ToString()) + "'";
            }
            // The codes B1 and B2 give ", 'B1', 'B2'". Substring(1) drops the leading comma, which
            // leaves "(col IN ( 'B1', 'B2'))".
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBudget).ChampPourRequete("sBsCode"), tabIds.Substring(1)), "", "");
            return enregistrements;
        }

        public Budget[] SelectEntitesParBsCode(IEnumerable<string> idLies) {
            return EnrsToEntites(SelectEnrsParBsCode(idLies));
        }

        public Budget[] SelectEntitesParBsCode(string idLie) {
            return EnrsToEntites(SelectEnrsParBsCode(idLie));
        }
        #endregion

        #endregion

        #region Méthodes pour les Delete

        public override bool DeleteEnregistrement(BRIDATOEnrBudget enregistrement) {
            // No linked table is involved, so deletion goes straight to the base class.
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire) {
            if(!(clePrimaire is int)) {
                SelectUnEnregistrement(clePrimaire);
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition) {
            // The select runs first and refills enregistrements with the rows about to be deleted,
            // replacing what was held before.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBudget[] enregistrements) {
            // A null or empty array is a successful no-op.
            if(enregistrements == null || enregistrements.Count() == 0) {
                return true;
            }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Budget entite) {
            // Id is an int, so this call resolves to the int overload below and on to the
            // condition delete. entite must not be null.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id) {
            // An id of 7 gives "(col=7)".
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBudget).ChampPourRequete("iId"), id));
        }

        #region DeleteParBsCode
        public bool DeleteParBsCode(string idLie) {
            // Uses the same escaping as the select, so a null code deletes the rows whose BS_CODE
            // is ''.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrBudget).ChampPourRequete("sBsCode"), EchappeValeur(idLie)));
        }

        public bool DeleteParBsCode(IEnumerable<string> idsLies) {
            // An empty list returns true without any delete.
            if(idsLies == null || idsLies.Count() == 0) {
                return true;
            }
            string tabIds = "";
            foreach(var id in idsLies) {
                tabIds += ", '" + EchappeValeur(id.ToString()) + "'";
            }
            // Builds the same quoted list as SelectEnrsParBsCode and deletes the rows it matches.
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBudget).ChampPourRequete("sBsCode"), tabIds.Substring(1)));
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// Définition de l'enregistrement de la table BUDGET
    /// </summary>
    [BRIDATOAttributTableBdd("BUDGET", false, false)]
    public class BRIDATOEnrBudget : BRIDATOEnr {
        public BRIDATOEnrBudget() : base() { }

        /// <summary>
        /// Pairs with getTypeEnregistrement in BRIDATOTableBudget.
        /// </summary>
        public override Type getTypeBRIDATOTable() {
            return typeof(BRIDATOTableBudget);
        }
        public override string ToString() {
            // Shows just the id.
            return iId.ToString();
        }


        /// <summary>
		/// Id de la ligne de budget
        /// Créer par désuité pour les tables de l'application ACompte V2 issue d'ACompte V1 sous Objets PALO (qui prenaient alors un système d'Id)
        /// Il pourrait être à virer mais les tables avant l'amélioration V1 ont perdu ce système d'ID.
		/// (BU_CODE,Long) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BU_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 0)]
        private int private_iId;
        /// <summary>
		/// Id de la ligne de budget
        /// Créer par désuité pour les tables de l'application ACompte V2 issue d'ACompte V1 sous Objets PALO (qui prenaient alors un système d'Id)
        /// Il pourrait être à virer mais les tables avant l'amélioration V1 ont perdu ce système d'ID.
		/// (BU_CODE,Long) 
		/// </summary>
        public int iId {
            get { return private_iId; }
            set {
                // Only an actual change is stored and logged through AjouteHistoriqueModification
                // under the private field name.
                if(value != private_iId) {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
		/// Id du budget 
		/// (BS_CODE,Text) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 16)]
        private string private_sBsCode = "";
        /// <summary>
		/// Id du budget 
		/// (BS_CODE,Text) 
		/// </summary>
        public string sBsCode {
            get { return private_sBsCode; }
            set {
                // Null and empty both become "", so the code never holds null.
                if(string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if(value != private_sBsCode) {
                    // Codes longer than 16 characters keep their first 16, so a lookup by the
                    // longer code will not find the row.
                    if(!string.IsNullOrEmpty(value) && value.Length > 16) {
                        value = value.Substring(0, 16);
                    }
                    private_sBsCode = value;
                    AjouteHistoriqueModification("private_sBsCode");
                }
            }
        }

        /// <summary>
		/// Annee de l'exercice 
		/// (BU_ANNEE,Long) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BU_ANNEE", false, "0", true, false, 1, 0)]
        private int private_iAnnee;
        /// <summary>
		/// Annee de l'exercice 
		/// (BU_ANNEE,Long) 
		/// </summary>
        public int iAnnee {
            get { return private_iAnnee; }
            set {
                // The year is stored as given, and only a different value is logged.
                if(value != private_iAnnee) {
                    private_iAnnee = value;
                    AjouteHistoriqueModification("private_iAnnee");
                }
            }
        }

        /// <summary>
		/// Mois de l'exercice 
		/// (BU_MOIS,Long) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BU_MOIS", false, "0", true, false, 1, 0)]
        private int private_iMois;
        /// <summary>
		/// Mois de l'exercice 
		/// (BU_MOIS,Long) 
		/// </summary>
        public int iMois {
            get { return private_iMois; }
            set {
                // The month is stored as given, and only a different value is logged.
                if(value != private_iMois) {
                    private_iMois = value;
                    AjouteHistoriqueModification("private_iMois");
                }
            }
        }

        /// <summary>
		/// Montant 
		/// (BU_MT,Double) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BU_MT", false, "0", true, false, 1, 0)]
        private double private_rMt;
        /// <summary>
		/// Montant 
		/// (BU_MT,Double) 
		/// </summary>
        public double rMt {
            get { return private_rMt; }
            set {
                // This is a plain double comparison, so NaN never equals itself and setting NaN
                // logs a change every time.
                if(value != private_rMt) {
                    private_rMt = value;
                    AjouteHistoriqueModification("private_rMt");
                }
            }
        }

        /// <summary>
		/// Numéro de compte 
		/// (BU_CPT,Text) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BU_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 13)]
        private string private_sCpt = "";
        /// <summary>
		/// Numéro de compte 
		/// (BU_CPT,Text) 
		/// </summary>
        public string sCpt {
            get { return private_sCpt; }
            set {
                if(string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if(value != private_sCpt) {
                    // Account numbers longer than 13 characters are cut to their first 13.
                    if(!string.IsNullOrEmpty(value) && value.Length > 13) {
                        value = value.Substring(0, 13);
                    }
                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }
    }
}
