/*
 * Maps Bordereau entities to and from BORDEREAU records, and adds lookups and deletes by journal
 * code on top of the generic table base. On the write path, EntiteToEnr loads the stored record
 * for a nonzero Id or starts a new one, copies the entity onto it, and passes it to the base save.
 * On the read path, the records loaded by the last query are converted back into entities. Before
 * the delete overrides remove any bordereau, they delete its linked lines by bordereau id, using a
 * line table created on demand for the current connection. The record class declares the columns,
 * cuts text to column length and reports each real change to the modification history.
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
    /// BordereauRemise
    /// </summary>
    public class BRIDATOTableBordereau : BRIDATOTable<BRIDATOEnrBordereau> {
        /// <summary>
        /// Cached line table used only for the linked deletes. Read it through
        /// TableLigneBordereauLiee rather than this field, so that it is created and kept on the
        /// right connection.
        /// </summary>
        private BRIDATOTableLigne_bordereau tableLigneBordereauLiee;
        /// <summary>
        /// A call with only a connection resolves to this constructor instead of the
        /// optional-argument one, and it always opens the live, non-archive table.
        /// </summary>
        public BRIDATOTableBordereau(BRIDATOBddCnx bddcnx) : base(bddcnx, false) {
        }

        public BRIDATOTableBordereau(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) {
        }

        /// <summary>
        /// Must stay in step with BRIDATOEnrBordereau.getTypeBRIDATOTable, which points back to
        /// this table class.
        /// </summary>
        protected override Type getTypeEnregistrement() {
            return typeof(BRIDATOEnrBordereau);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. Null stays null, and string.Format writes a null argument as empty
        /// text, so a null code is compared with ''.
        /// </summary>
        private static string EchappeValeur(string valeur) {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        #region Méthodes pour les Entités
        private BRIDATOTableLigne_bordereau TableLigneBordereauLiee {
            get {
                // Rebuilt when it is missing or when this table's connection has changed since it
                // was made. This keeps the line deletes on the same connection as the bordereau
                // deletes.
                if(tableLigneBordereauLiee == null || tableLigneBordereauLiee.getCnx() != cnx) {
                    tableLigneBordereauLiee = new BRIDATOTableLigne_bordereau(cnx);
                }
                return tableLigneBordereauLiee;
            }
        }

        /// <summary>
        /// Converts whatever records the last select left in enregistrements. Reading this property
        /// does not run a query.
        /// </summary>
        public Bordereau[] Entites {
            get {
                return EnrsToEntites(enregistrements);
            }
        }

        /// <summary>
        /// Copies every mapped field, Id included. The record setters cut text to column length, so
        /// a 20-character Piece is stored as its first 16 characters.
        /// </summary>
        private void CopieEntiteToEnr(Bordereau entite, ref BRIDATOEnrBordereau enr) {
            enr.iId = entite.Id;
            enr.sType = entite.Type;
            enr.dDate = entite.Date;
            enr.sPiece = entite.Piece;
            enr.sMon = entite.Mon;
            enr.sJnlCode = entite.JnlCode;
            enr.bSelect = entite.Select;
        }

        private static void CopieEnrToEntite(BRIDATOEnrBordereau enr, ref Bordereau entite) {
            entite.Id = enr.iId;
            entite.Type = enr.sType;
            entite.Date = enr.dDate;
            entite.Piece = enr.sPiece;
            entite.Mon = enr.sMon;
            entite.JnlCode = enr.sJnlCode;
            entite.Select = enr.bSelect;
        }

        public BRIDATOEnrBordereau EntiteToEnr(Bordereau entite) {
            if(entite == null) {
                return null;
            }
            // Id 0 means a new bordereau. Any other Id is loaded from the table, so the entity's
            // values are copied onto the stored record.
            BRIDATOEnrBordereau enr = entite.Id == 0 ? new BRIDATOEnrBordereau() : SelectUnEnregistrement(entite.Id);
            if(enr == null) {
                // A positive Id with no stored row, say 57, throws. A negative Id with no row
                // falls back to a fresh record.
                if(entite.Id > 0) {
                    throw new Exception(string.Format("Impossible de trouver de Bordereau avec l'id : {0}", entite.Id));
                } else {
                    enr = new BRIDATOEnrBordereau();
                }
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        public BRIDATOEnrBordereau[] EntiteToEnr(IEnumerable<Bordereau> entites) {
            // recupAll runs once, before the lookups for each entity.
            recupAll();
            List<BRIDATOEnrBordereau> enrs = new List<BRIDATOEnrBordereau>();
            foreach(var entite in entites) {
                // Null entities are skipped, so the result can be shorter than the input and its
                // positions need not match it.
                if(entite != null) {
                    enrs.Add(EntiteToEnr(entite));
                }
            }
            return enrs.ToArray();
        }

        public static Bordereau EnrToEntite(BRIDATOEnrBordereau enr) {
            if(enr == null) {
                return null;
            }
            Bordereau entite = new Bordereau();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        public static Bordereau[] EnrsToEntites(IEnumerable<BRIDATOEnrBordereau> enrs) {
            List<Bordereau> entites = new List<Bordereau>();
            foreach(var enr in enrs) {
                // Null records keep their slot as null, so the output lines up with the input
                // index for index.
                entites.Add(enr == null ? null : EnrToEntite(enr));
            }
            return entites.ToArray();
        }

        public Bordereau SauvegardeEnregistrement(Bordereau entite) {
            if(entite == null) {
                // A null entity throws here, whereas EntiteToEnr would just return null.
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The entity becomes a record, the base class saves it, and the saved record is turned
            // into a new entity. The entity passed in is not updated by this method, so callers
            // should use the returned one.
            return EnrToEntite(SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public Bordereau[] SauvegardeEnregistrements(IEnumerable<Bordereau> entites) {
            BRIDATOEnrBordereau[] enrs = EntiteToEnr(entites);
            // Null entities have already been dropped by EntiteToEnr, so the returned array only
            // covers the non-null inputs.
            return EnrsToEntites(SauvegardeEnregistrements(enrs));
        }
        
        public Bordereau SelectUneEntite(object clePrimaire) {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #region SelectParJnlCode
        public BRIDATOEnrBordereau[] SelectEnrsParJnlCode(string idLie) {
            // Reloads enregistrements with the rows whose JNL_CODE equals the escaped code, then
            // returns the loaded records.
            SQLSelectEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrBordereau).ChampPourRequete("sJnlCode"), EchappeValeur(idLie)), "", "");
            return enregistrements;
        }

        public BRIDATOEnrBordereau[] SelectEnrsParJnlCode(IEnumerable<string> idsLies) {
            // An empty or null list returns no rows without a query, because "IN ()" is not valid
            // SQL. Count() walks the sequence once before the loop walks it again.
            if(idsLies == null || idsLies.Count() == 0) {
                return new BRIDATOEnrBordereau[0];
            }
            string tabIds = "";
            foreach(var id in idsLies) {
                // Each element must be non-null, because ToString is called on it.
                tabIds += ", '" + EchappeValeur(id.ToString()) + "'";
            }
            // For the codes AC and VT, tabIds is ", 'AC', 'VT'". Substring(1) removes the leading
            // comma, which gives "(col IN ( 'AC', 'VT'))".
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBordereau).ChampPourRequete("sJnlCode"), tabIds.Substring(1)), "", "");
            return enregistrements;
        }

        public Bordereau[] SelectEntitesParJnlCode(IEnumerable<string> idLies) {
            return EnrsToEntites(SelectEnrsParJnlCode(idLies));
        }

        public Bordereau[] SelectEntitesParJnlCode(string idLie) {
            return EnrsToEntites(SelectEnrsParJnlCode(idLie));
        }
        #endregion

        #endregion

        #region Méthodes pour les Delete
        private void SupprimerEnregistrementsLies(int id) {
            // Deletes the ligne_bordereau rows whose bordereau code equals this id.
            this.TableLigneBordereauLiee.DeleteParBorCode(id);
        }

        private void SupprimerEnregistrementsLies(IEnumerable<int> ids) {
            this.TableLigneBordereauLiee.DeleteParBorCode(ids);
        }

        public override bool DeleteEnregistrement(BRIDATOEnrBordereau enregistrement) {
            // Lines are deleted first and the bordereau second. The record must not be null, since
            // its iId is read.
            SupprimerEnregistrementsLies(enregistrement.iId);
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire) {
            // An int key is used directly as the bordereau id. Any other key type is loaded first
            // to read its iId, and if no row matches, no lines are deleted.
            if(clePrimaire is int) {
                SupprimerEnregistrementsLies((int)clePrimaire);
            } else {
                BRIDATOEnrBordereau enr = SelectUnEnregistrement(clePrimaire);
                if(enr != null) {
                    SupprimerEnregistrementsLies(enr.iId);
                }
            }
            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition) {
            // The select fills enregistrements with the rows this condition matches, and their ids
            // drive the line deletion. It also replaces whatever records were loaded before the
            // call.
            if(SQLSelectEnregistrements(condition, "", "") > 0) {
                SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            }
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBordereau[] enregistrements) {
            // A null or empty array counts as a successful delete and touches nothing.
            if(enregistrements == null || enregistrements.Count() == 0) {
                return true;
            }
            SupprimerEnregistrementsLies(enregistrements.Select(e => e.iId));
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(Bordereau entite) {
            // entite.Id is an int, so this call goes to the int overload and on through the
            // condition path, which also deletes lines. entite must not be null.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id) {
            // An id of 12 gives "(col=12)", so this delete removes lines through the condition
            // override.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBordereau).ChampPourRequete("iId"), id));
        }

        #region DeleteParJnlCode
        public bool DeleteParJnlCode(string idLie) {
            // Uses the same escaping as the select, so a null code deletes the rows whose JNL_CODE
            // is ''.
            return DeleteEnregistrements(string.Format("({0}='{1}')", typeof(BRIDATOEnrBordereau).ChampPourRequete("sJnlCode"), EchappeValeur(idLie)));
        }

        public bool DeleteParJnlCode(IEnumerable<string> idsLies) {
            // An empty list is a successful no-op and avoids an invalid "IN ()".
            if(idsLies == null || idsLies.Count() == 0) {
                return true;
            }
            string tabIds = "";
            foreach(var id in idsLies) {
                tabIds += ", '" + EchappeValeur(id.ToString()) + "'";
            }
            // Builds the same " 'A', 'B'" list as the select, and the condition override then
            // removes each matched bordereau's lines first.
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrBordereau).ChampPourRequete("sJnlCode"), tabIds.Substring(1)));
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// Définition de l'enregistrement de la table BORDEREAU
    /// </summary>
    [BRIDATOAttributTableBdd("BORDEREAU", false, false)]
    public class BRIDATOEnrBordereau : BRIDATOEnr {
        public BRIDATOEnrBordereau() : base() { }

        /// <summary>
        /// Pairs with getTypeEnregistrement in BRIDATOTableBordereau.
        /// </summary>
        public override Type getTypeBRIDATOTable() {
            return typeof(BRIDATOTableBordereau);
        }
        public override string ToString() {
            // Shows just the id, for example "42".
            return iId.ToString();
        }


        /// <summary>
		/// Id de la ligne de bordereau
        /// Créer par désuité pour les tables de l'application ACompte V2 issue d'ACompte V1 sous Objets PALO (qui prenaient alors un système d'Id)
        /// Il pourrait être à virer mais les tables avant l'amélioration V1 ont perdu ce système d'ID.
		/// (BOR_CODE,Long) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BOR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 0)]
        private int private_iId;
        /// <summary>
		/// Id de la ligne de bordereau
        /// Créer par désuité pour les tables de l'application ACompte V2 issue d'ACompte V1 sous Objets PALO (qui prenaient alors un système d'Id)
        /// Il pourrait être à virer mais les tables avant l'amélioration V1 ont perdu ce système d'ID.
		/// (BOR_CODE,Long) 
		/// </summary>
        public int iId {
            get { return private_iId; }
            set {
                // Only an actual change is stored and reported to AjouteHistoriqueModification
                // under the private field name, so setting the same value leaves the history as it
                // was.
                if(value != private_iId) {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
		/// D = Débit ; C = Crédit 
		/// (BOR_TYPE,Text) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BOR_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 1)]
        private string private_sType = "";
        /// <summary>
		/// D = Débit ; C = Crédit 
		/// (BOR_TYPE,Text) 
		/// </summary>
        public string sType {
            get { return private_sType; }
            set {
                // Null and empty both become "", so the field never holds null.
                if(string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if(value != private_sType) {
                    // A longer value keeps its first character: "Debit" is stored as "D".
                    if(!string.IsNullOrEmpty(value) && value.Length > 1) {
                        value = value.Substring(0, 1);
                    }
                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }

        /// <summary>
		/// Date de la ligne de bordereau
		/// (BOR_DATE,Date) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BOR_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 8)]
        private DateTime private_dDate;
        /// <summary>
		/// Date de la ligne de bordereau
		/// (BOR_DATE,Date) 
		/// </summary>
        public DateTime dDate {
            get { return private_dDate; }
            set {
                // DateTime comparison includes the time of day, so the same date with a different
                // time counts as a change.
                if(value != private_dDate) {
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        /// <summary>
		/// Pièce de la ligne bordereau
		/// (BOR_PIECE,Text) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BOR_PIECE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 16)]
        private string private_sPiece = "";
        /// <summary>
		/// Pièce de la ligne bordereau
		/// (BOR_PIECE,Text) 
		/// </summary>
        public string sPiece {
            get { return private_sPiece; }
            set {
                if(string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if(value != private_sPiece) {
                    // Text longer than 16 characters is cut to its first 16.
                    if(!string.IsNullOrEmpty(value) && value.Length > 16) {
                        value = value.Substring(0, 16);
                    }
                    private_sPiece = value;
                    AjouteHistoriqueModification("private_sPiece");
                }
            }
        }

        /// <summary>
		/// M = Montant ; P = Pourcentage 
		/// (BOR_MON,Text) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BOR_MON", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 1)]
        private string private_sMon = "";
        /// <summary>
		/// M = Montant ; P = Pourcentage 
		/// (BOR_MON,Text) 
		/// </summary>
        public string sMon {
            get { return private_sMon; }
            set {
                if(string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if(value != private_sMon) {
                    // Only the first character is kept, so "Pourcentage" is stored as "P".
                    if(!string.IsNullOrEmpty(value) && value.Length > 1) {
                        value = value.Substring(0, 1);
                    }
                    private_sMon = value;
                    AjouteHistoriqueModification("private_sMon");
                }
            }
        }

        /// <summary>
		/// Code du journal comptable 
		/// (JNL_CODE,Text) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("JNL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO, true, false, 1, 4)]
        private string private_sJnlCode = "";
        /// <summary>
		/// Code du journal comptable 
		/// (JNL_CODE,Text) 
		/// </summary>
        public string sJnlCode {
            get { return private_sJnlCode; }
            set {
                if(string.IsNullOrEmpty(value)) {
                    value = "";
                }
                if(value != private_sJnlCode) {
                    // Only the first 4 characters are kept, so "VENTE" is stored as "VENT", and a
                    // lookup by the full five-letter code will not find it.
                    if(!string.IsNullOrEmpty(value) && value.Length > 4) {
                        value = value.Substring(0, 4);
                    }
                    private_sJnlCode = value;
                    AjouteHistoriqueModification("private_sJnlCode");
                }
            }
        }

        /// <summary>
		/// (BOR_SELECT,Boolean) 
		/// </summary>
		[BRIDATOAttributRubriqueBdd("BOR_SELECT", false, "false", true, false, 1, 0)]
        private bool private_bSelect;
        /// <summary>
		/// (BOR_SELECT,Boolean) 
		/// </summary>
        public bool bSelect {
            get { return private_bSelect; }
            set {
                // Setting the same flag again records no modification.
                if(value != private_bSelect) {
                    private_bSelect = value;
                    AjouteHistoriqueModification("private_bSelect");
                }
            }
        }
    }
}
