using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary> 
    /// Classe de table BRIDATO_BANQUE_LIGNE
    /// </summary> 
    public class BRIDATOTableBridato_banque_ligne : BRIDATOTable<BRIDATOEnrBridato_banque_ligne>
    {
        /// <summary>
        /// Both constructors accept a single argument. The optional parameter on the second one is
        /// ignored by overload resolution when the call gives one argument, so a call with just a
        /// connection lands here with archive mode off.
        /// </summary>
        public BRIDATOTableBridato_banque_ligne(BRIDATOBddCnx bddcnx):base(bddcnx, false)
        {
        }

        /// <summary>
        /// With an explicit flag, this constructor passes the archive choice to the base table. The
        /// default value is never used, because this constructor is only chosen when two arguments
        /// are given.
        /// </summary>
        public BRIDATOTableBridato_banque_ligne(BRIDATOBddCnx bddcnx, bool barchive = false):base(bddcnx,barchive)
        {
        }

        /// <summary>
        /// The base table uses this type to know which record class it loads and saves.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrBridato_banque_ligne);
        }

        #region Convertion Entite <-> Enregistrement

        /// <summary>
        /// This property rebuilds the whole array of entities on every read from the records the
        /// table currently holds. Each entity is a fresh copy, so editing one does not touch the
        /// stored record until it is saved again.
        /// </summary>
        public BridatoBanqueLigne[] Entites { get { return EnrsToEntites(enregistrements); } }

        #region Copie Entite <-> Enregistrement
        /// <summary>
        /// This method writes every mapped field of the entity onto the record. Each assignment
        /// goes through a record setter, and the setter only logs a change when the value differs.
        /// A string longer than its column is cut here, for example a 20-character Cpt becomes its
        /// first 13 characters.
        /// </summary>
        void CopieEntiteToEnr(BridatoBanqueLigne entite, ref BRIDATOEnrBridato_banque_ligne enr)
        {
            enr.iId = entite.Id;
            enr.iLot = entite.Lot;
            enr.iOrdre = entite.Ordre;
            enr.iBridatoCode = entite.BridatoCode;
            enr.sCpt = entite.Cpt;
            enr.dDat = entite.Dat;
            enr.sPie = entite.Pie;
            enr.sLib = entite.Lib;
            enr.rDeb = entite.Deb;
            enr.rCre = entite.Cre;
            enr.sNat = entite.Nat;
            enr.dDatm = entite.Datm;
            enr.sPiem = entite.Piem;
            enr.sLibm = entite.Libm;
            enr.rDebm = entite.Debm;
            enr.rCrem = entite.Crem;
            enr.sNatm = entite.Natm;
            enr.sLibcpt = entite.Libcpt;
            enr.iCperCode = entite.CperCode;
            enr.sOpe = entite.Ope;
            enr.sRegl = entite.Regl;
            enr.sNote = entite.Note;
            enr.iLeCode = entite.LeCode;
        }
        /// <summary>
        /// This is the reverse copy. It reads the record's stored values, so any string in the
        /// entity is already trimmed to its column length. Any field added to one copy method must
        /// also be added to the other, or it will be lost in one direction.
        /// </summary>
        static void CopieEnrToEntite(BRIDATOEnrBridato_banque_ligne enr, ref BridatoBanqueLigne entite)
        {
            entite.Id = enr.iId;
            entite.Lot = enr.iLot;
            entite.Ordre = enr.iOrdre;
            entite.BridatoCode = enr.iBridatoCode;
            entite.Cpt = enr.sCpt;
            entite.Dat = enr.dDat;
            entite.Pie = enr.sPie;
            entite.Lib = enr.sLib;
            entite.Deb = enr.rDeb;
            entite.Cre = enr.rCre;
            entite.Nat = enr.sNat;
            entite.Datm = enr.dDatm;
            entite.Piem = enr.sPiem;
            entite.Libm = enr.sLibm;
            entite.Debm = enr.rDebm;
            entite.Crem = enr.rCrem;
            entite.Natm = enr.sNatm;
            entite.Libcpt = enr.sLibcpt;
            entite.CperCode = enr.iCperCode;
            entite.Ope = enr.sOpe;
            entite.Regl = enr.sRegl;
            entite.Note = enr.sNote;
            entite.LeCode = enr.iLeCode;
        }
        #endregion // Copie Entite <-> Enregistrement

        #region EntiteToEnr
        /// <summary>
        /// Permet de transformer une entite BridatoBanqueLigne en enregistrement BRIDATOEnrBridato_banque_ligne
        /// </summary>
        /// <param name="entite">L'entité à transformer</param>
        /// <returns>L'enregistrement créé à partir de l'entité</returns>
        public BRIDATOEnrBridato_banque_ligne EntiteToEnr(BridatoBanqueLigne entite)
        {
            // A null entity maps to a null record instead of throwing. The list overload skips
            // nulls before it gets here.
            if (entite == null)
                return null;

            // Id 0 marks a new row. Any other id reloads the stored record, so that only the
            // fields whose values actually change are logged as modified.
            BRIDATOEnrBridato_banque_ligne enr = entite.Id == 0 ? new BRIDATOEnrBridato_banque_ligne() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                // A positive id with no stored row is an error. Silently inserting in that case
                // would create a new row under a different key. A negative id that is not found
                // falls through and is treated as new.
                if(entite.Id > 0) throw new Exception($"Impossible de trouver de BridatoBanqueLigne avec l'id : {entite.Id}");
                enr = new BRIDATOEnrBridato_banque_ligne();
            }

            // The copy is done onto the loaded record, so fields that this entity does not map
            // keep their stored values.
            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }


        /// <summary>
        /// Permet de transformer une liste d'entite BridatoBanqueLigne en un tableau d'enregistrement BRIDATOEnrBridato_banque_ligne
        /// </summary>
        /// <param name="entites">La liste à transformer</param>
        ///  <returns>Le tableau créé à partir des entités</returns>
        public BRIDATOEnrBridato_banque_ligne[] EntiteToEnr(IEnumerable<BridatoBanqueLigne> entites)
        {
            // All rows are loaded first, presumably so that the per-entity lookups in the loop
            // below hit rows the table already holds. An empty input still pays for this load.
            recupAll();
            List<BRIDATOEnrBridato_banque_ligne> listeEnregistrement = new List<BRIDATOEnrBridato_banque_ligne>();
            foreach (BridatoBanqueLigne entite in entites)
            {
                // Null entries are dropped, so the returned array can be shorter than the input
                // and its positions no longer line up with it.
                if (entite == null)
                    continue;
                listeEnregistrement.Add(EntiteToEnr(entite));
            }

            return listeEnregistrement.ToArray();
        }
        #endregion // EntiteToEnr

        #region EnrToEntite
        /// <summary>
        /// Permet de transformer un enregistrement BRIDATOEnrBridato_banque_ligne en entite BridatoBanqueLigne
        /// </summary>
        /// <param name="enr">Enregistrement à transformer</param>
        /// <returns>L'entité créée à partir de l'enregistrement</returns>
        public static BridatoBanqueLigne EnrToEntite(BRIDATOEnrBridato_banque_ligne enr)
        {
            // A null record yields a null entity. This is how SelectUneEntite reports that no row
            // was found.
            if (enr == null)
                return null;

            BridatoBanqueLigne entite = new BridatoBanqueLigne();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        /// <summary>
        /// Permet de transformer un tableau d'enregistrement BRIDATOEnrBridato_banque_ligne en liste d'entité BridatoBanqueLigne
        /// </summary>
        /// <param name="enrs">Tableau à transformer</param>
        /// <returns>La liste des entités créées à partir des enregistrements</returns>
        public static BridatoBanqueLigne[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_ligne> enrs)
        {
            List<BridatoBanqueLigne> listeEntites = new List<BridatoBanqueLigne>();
            foreach (BRIDATOEnrBridato_banque_ligne enr in enrs)
            {
                // Unlike the entity-to-record direction, null records are kept as null entries
                // here, so the output length and positions always match the input.
                var entite = enr == null ? null : new BridatoBanqueLigne();
                if (enr != null)
                    CopieEnrToEntite(enr, ref entite);
                listeEntites.Add(entite);
            }

            return listeEntites.ToArray();
        }
        #endregion // EnrToEntite


        #endregion // Convertion Entite <-> Enregistrement

        #region Sauvegarde

        /// <summary>
        /// Permet de sauvegarder une entité BridatoBanqueLigne
        /// </summary>
        /// <param name="entite">L'entité à sauvegarder</param>
        /// <returns>Entite sauvegardée</returns>
        public BridatoBanqueLigne SauvegardeEnregistrement(BridatoBanqueLigne entite)
        {
            // A save needs a record to work with. EntiteToEnr would return null for a null entity,
            // so the null is rejected up front.
            if (entite == null)
            {
                throw new Exception("Impossible de sauvegarder une entité nulle.");
            }
            // The result is converted back from the record the base table returns, so the caller
            // gets the stored values, including trimmed strings and any key set by the save.
            return EnrToEntite(base.SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        /// <summary>
        /// Permet de sauvegarder une liste d'entité BridatoBanqueLigne
        /// </summary>
        /// <param name="entites">Les entités à sauvegarder</param>
        /// <returns>Listes des entités sauvegardées</returns>
        public BridatoBanqueLigne[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueLigne> entites)
        {
            // Null entities are removed during this conversion, so the saved array can be shorter
            // than the input.
            var enrs = EntiteToEnr(entites);

            return EnrsToEntites(base.SauvegardeEnregistrements(enrs));
        }

        #endregion

        #region Select

        /// <summary>
        /// Permet de sélectionner une entité depuis la base de donnée en précisant l'identifiant de l'enregistrement
        /// </summary>
        /// <param name="clePrimaire">Identifiant de l'enregistrement</param>
        /// <returns>Entite correspondant à l'identifiant ou null si aucun enregistrement n' a été trouvé.</returns>
        public BridatoBanqueLigne SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #endregion

        #region Delete
        public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_ligne enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        /// <summary>
        /// Permet de supprimer l'enregistrement en précisant la clé primaire
        /// </summary>
        /// <param name="clePrimaire">Clé primaire de l'enregistrement</param>
        /// <returns>vrai si réussi ou l'enregistrement n'existait pas, faux en cas d'échec</returns>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // When the key is not an int, the row is selected first, before the base delete runs.
            // An int key goes straight to the base delete.
            if(!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }

        /// <summary>
        /// Permet de supprimer les enregistrements en fonction d'une condition
        /// </summary>
        /// <param name="condition">Condition sur laquelle les enregistrements seront supprimés</param>
        /// <returns>vrai si réussi, faux en cas d'échec</returns>
        public override bool DeleteEnregistrements(string condition)
        {
            // The matching rows are selected before they are deleted, with the same condition and
            // empty extra arguments.
            SQLSelectEnregistrements(condition, "", "");
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// Permet de supprimer les enregistrements en fournissant un tableau d'enregistrements
        /// </summary>
        /// <param name="enregistrements">Tableau d'enregistrements à supprimer</param>
        /// <returns>vrai si réussi, faux en cas d'échec</returns>
        public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_ligne[] enregistrements)
        {
            // A null or empty array counts as success and never reaches the base delete.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }
        #endregion // Delete

        #region Methodes via enregistrement

        /// <summary>
        /// Permet de supprimer un enregistrement BRIDATOEnrBridato_banque_ligne
        /// </summary>
        /// <param name="entite">L'entite à supprimer</param>
        /// <returns>true si la suppression est réussie</returns>
        public bool DeleteEnregistrement(BridatoBanqueLigne entite)
        {
            // The entity must not be null, because its Id is read directly. The delete goes
            // through the id overload below.
            return DeleteEnregistrement(entite.Id);
        }
        /// <summary>
        /// Permet de supprimer un enregistrement BRIDATOEnrBridato_banque_ligne
        /// </summary>
        /// <param name="id">L'identifiant de l'enregistrement à supprimer</param>
        /// <returns>true si la suppression est réussie</returns>
        public bool DeleteEnregistrement(int id)
        {
            // This builds the condition from the query name of the iId field. For example, id 42
            // gives "(<column>=42)". It then deletes through the condition path, which selects the
            // rows first.
            return DeleteEnregistrements($"({BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrBridato_banque_ligne), "iId")}={id})");
        }
        #endregion // Methodes via entite
    }

    /// <summary>
    /// Enregistrement de Table BRIDATO_BANQUE_LIGNE
    /// </summary>
    [BRIDATOAttributTableBdd("BRIDATO_BANQUE_LIGNE", false, false)]
    public class BRIDATOEnrBridato_banque_ligne : BRIDATOEnr
    {
        #region Variables
        /// <summary>
        /// This is the primary key. NOSET means no default value is given for it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 0)]
        private int private_iId;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_LOT", false, "0", true, false, 1, 0)]
        private int private_iLot;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_ORDRE", false, "0", true, false, 1, 0)]
        private int private_iOrdre;
        [BRIDATOAttributRubriqueBdd("BRIDATO_CODE", false, "0", true, false, 1, 0)]
        private int private_iBridatoCode;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 13)]
        private string private_sCpt = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_DAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 8)]
        private DateTime private_dDat;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_PIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 16)]
        private string private_sPie = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 50)]
        private string private_sLib = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_DEB", false, "0", true, false, 1, 0)]
        private double private_rDeb;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_CRE", false, "0", true, false, 1, 0)]
        private double private_rCre;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_NAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 1)]
        private string private_sNat = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_DATM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 8)]
        private DateTime private_dDatm;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_PIEM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 16)]
        private string private_sPiem = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_LIBM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 50)]
        private string private_sLibm = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_DEBM", false, "0", true, false, 1, 0)]
        private double private_rDebm;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_CREM", false, "0", true, false, 1, 0)]
        private double private_rCrem;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_NATM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 1)]
        private string private_sNatm = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_LIBCPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 250)]
        private string private_sLibcpt = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_CPER_CODE", false, "0", true, false, 1, 0)]
        private int private_iCperCode;
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_OPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 2)]
        private string private_sOpe = "";
        /// <summary>
        /// The Regl column has the default "R" in the database. The C# field itself starts as an
        /// empty string until it is loaded or set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_REGL", false, "R", true, false, 1, 1)]
        private string private_sRegl = "";
        [BRIDATOAttributRubriqueBdd("BRIDATO_LI_NOTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NOSET, true, false, 1, 250)]
        private string private_sNote = "";
        [BRIDATOAttributRubriqueBdd("LE_CODE", false, "0", true, false, 1, 0)]
        private int private_iLeCode;
        #endregion

        public BRIDATOEnrBridato_banque_ligne()
        {   
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableBridato_banque_ligne);
        }

        /// <summary>
        ///  Retourne une chaine de caractère représentant la clé primaire de l'enregistrement,
        ///  ou la concaténation des clés primaires de l'enregistrement si la table les possède.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The string form is only the primary key, because this table has a single key column.
            return private_iId.ToString();
        }

#region Accesseurs / Mutateurs
        /// <summary>
        /// Accesseur / Mutateur de la propriété iId
        /// </summary>

        public int iId
        {
            get { return private_iId; }
            set
            {
                if(value != private_iId)
                {
                    private_iId = value;
                    // The change log is keyed by the private field name, not the property name.
                    // Renaming a field means renaming this string too.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété iLot
        /// </summary>

        public int iLot
        {
            get { return private_iLot; }
            set
            {
                if(value != private_iLot)
                {
                    private_iLot = value;
                    AjouteHistoriqueModification("private_iLot");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété iOrdre
        /// </summary>

        public int iOrdre
        {
            get { return private_iOrdre; }
            set
            {
                if(value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété iBridatoCode
        /// </summary>

        public int iBridatoCode
        {
            get { return private_iBridatoCode; }
            set
            {
                if(value != private_iBridatoCode)
                {
                    private_iBridatoCode = value;
                    AjouteHistoriqueModification("private_iBridatoCode");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sCpt
        /// </summary>

        public string sCpt
        {
            get { return private_sCpt; }
            set
            {
                // Null and empty input both become an empty string, so a stored value is never
                // null. Setting null over "" logs no change.
                if(string.IsNullOrEmpty(value))
                    value = "";
                // The comparison happens before trimming. So if a value longer than 13 characters
                // equals the stored 13-character prefix after trimming, it is still logged as a
                // change.
                if(value != private_sCpt)
                {
                    // The value is cut to the 13-character column length instead of being
                    // rejected. For example, "4121000000000XYZ" becomes "4121000000000".
                    if(!string.IsNullOrEmpty(value) && value.Length > 13)
                        value = value.Substring(0, 13);
                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété dDat
        /// </summary>

        public DateTime dDat
        {
            get { return private_dDat; }
            set
            {
                // A DateTime comparison also checks ticks, so a time-of-day difference counts as a
                // change even though the date column has a width of 8.
                if(value != private_dDat)
                {
                    private_dDat = value;
                    AjouteHistoriqueModification("private_dDat");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sPie
        /// </summary>

        public string sPie
        {
            get { return private_sPie; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sPie)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 16)
                        value = value.Substring(0, 16);
                    private_sPie = value;
                    AjouteHistoriqueModification("private_sPie");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sLib
        /// </summary>

        public string sLib
        {
            get { return private_sLib; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sLib)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété rDeb
        /// </summary>

        public double rDeb
        {
            get { return private_rDeb; }
            set
            {
                // Exact double equality is used here, so a value that differs only by rounding is
                // still logged as a change.
                if(value != private_rDeb)
                {
                    private_rDeb = value;
                    AjouteHistoriqueModification("private_rDeb");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété rCre
        /// </summary>

        public double rCre
        {
            get { return private_rCre; }
            set
            {
                if(value != private_rCre)
                {
                    private_rCre = value;
                    AjouteHistoriqueModification("private_rCre");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sNat
        /// </summary>

        public string sNat
        {
            get { return private_sNat; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sNat)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sNat = value;
                    AjouteHistoriqueModification("private_sNat");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété dDatm
        /// </summary>

        public DateTime dDatm
        {
            get { return private_dDatm; }
            set
            {
                if(value != private_dDatm)
                {
                    private_dDatm = value;
                    AjouteHistoriqueModification("private_dDatm");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sPiem
        /// </summary>

        public string sPiem
        {
            get { return private_sPiem; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sPiem)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 16)
                        value = value.Substring(0, 16);
                    private_sPiem = value;
                    AjouteHistoriqueModification("private_sPiem");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sLibm
        /// </summary>

        public string sLibm
        {
            get { return private_sLibm; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sLibm)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sLibm = value;
                    AjouteHistoriqueModification("private_sLibm");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété rDebm
        /// </summary>

        public double rDebm
        {
            get { return private_rDebm; }
            set
            {
                if(value != private_rDebm)
                {
                    private_rDebm = value;
                    AjouteHistoriqueModification("private_rDebm");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété rCrem
        /// </summary>

        public double rCrem
        {
            get { return private_rCrem; }
            set
            {
                if(value != private_rCrem)
                {
                    private_rCrem = value;
                    AjouteHistoriqueModification("private_rCrem");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sNatm
        /// </summary>

        public string sNatm
        {
            get { return private_sNatm; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sNatm)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sNatm = value;
                    AjouteHistoriqueModification("private_sNatm");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sLibcpt
        /// </summary>

        public string sLibcpt
        {
            get { return private_sLibcpt; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sLibcpt)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 250)
                        value = value.Substring(0, 250);
                    private_sLibcpt = value;
                    AjouteHistoriqueModification("private_sLibcpt");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété iCperCode
        /// </summary>

        public int iCperCode
        {
            get { return private_iCperCode; }
            set
            {
                if(value != private_iCperCode)
                {
                    private_iCperCode = value;
                    AjouteHistoriqueModification("private_iCperCode");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sOpe
        /// </summary>

        public string sOpe
        {
            get { return private_sOpe; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sOpe)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    private_sOpe = value;
                    AjouteHistoriqueModification("private_sOpe");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sRegl
        /// </summary>

        public string sRegl
        {
            get { return private_sRegl; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sRegl)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sRegl = value;
                    AjouteHistoriqueModification("private_sRegl");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété sNote
        /// </summary>

        public string sNote
        {
            get { return private_sNote; }
            set
            {
                if(string.IsNullOrEmpty(value))
                    value = "";
                if(value != private_sNote)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 250)
                        value = value.Substring(0, 250);
                    private_sNote = value;
                    AjouteHistoriqueModification("private_sNote");
                }
            }
        }
        /// <summary>
        /// Accesseur / Mutateur de la propriété iLeCode
        /// </summary>

        public int iLeCode
        {
            get { return private_iLeCode; }
            set
            {
                if(value != private_iLeCode)
                {
                    private_iLeCode = value;
                    AjouteHistoriqueModification("private_iLeCode");
                }
            }
        }

#endregion // Accesseurs / Mutateurs
    }
}
