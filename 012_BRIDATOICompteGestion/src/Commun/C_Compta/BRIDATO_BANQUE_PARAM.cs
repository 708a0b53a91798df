/*
 * Holds both the table wrapper and the record type for BRIDATO_BANQUE_PARAM, whose rows carry Lib,
 * a nullable Mt, Dr, Cpt, a nullable JourMin/JourMax pair, Tolerance, LibEcr, BridatoCodeOpe,
 * RegCode, RegParam and Jnl. The table turns BridatoBanqueParam entities into records and back. A
 * save builds a new record for Id 0 or loads the stored one by Id, copies every entity field onto
 * it, passes it to the base save and converts the result back. Each record setter logs a field
 * only when its value changes. So copying an unchanged entity onto a loaded record leaves the
 * modification history empty, apart from the truncation case noted on sLib.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    #region Table

    /// <summary>
    /// Table wrapper for the bank matching rules: converts rows to BridatoBanqueParam entities and
    /// back, and saves, selects and deletes them.
    /// </summary>
    public class BRIDATOTableBridato_banque_param : BRIDATOTable< BRIDATOEnrBridato_banque_param>
    {
        #region Constructeurs

        /// <summary>
        /// Passes the connection and false to the base constructor; the class keeps no fields of
        /// its own beyond what the base holds.
        /// </summary>
        public BRIDATOTableBridato_banque_param(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        #endregion

        #region Impléméntation

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrBridato_banque_param); }

        /// <summary>
        /// Converts the currently loaded records on each read; nothing is cached between reads.
        /// </summary>
        public BridatoBanqueParam[] Entites { get { return EnrsToEntites(enregistrements); } }

        private void CopieEntiteToEnr(BridatoBanqueParam entite, ref BRIDATOEnrBridato_banque_param enr)
        {
            // Every field is copied, including Id, so the record's key follows the entity; a null
            // Mt, JourMin or JourMax passes through as null.
            enr.iId   = entite.Id;
            enr.sLib  = entite.Lib;
            enr.rMt   = entite.Mt;
            enr.sDr   = entite.Dr;
            enr.sCpt  = entite.Cpt;
            enr.iJourMin   = entite.JourMin;
            enr.iJourMax   = entite.JourMax;
            enr.rTolerance   = entite.Tolerance;
            enr.sLibEcr  = entite.LibEcr;
            enr.sBridatoCodeOpe  = entite.BridatoCodeOpe;
            enr.iRegCode   = entite.RegCode;
            enr.sRegParam  = entite.RegParam;
            enr.sJnl  = entite.Jnl;
        }

        /// <summary>
        /// Static so that the static EnrToEntite and EnrsToEntites can use it without a table
        /// instance.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrBridato_banque_param enr, ref BridatoBanqueParam entite)
        {
            entite.Id                   = enr.iId;
            entite.Lib                  = enr.sLib;
            entite.Mt                   = enr.rMt;
            entite.Dr                   = enr.sDr;
            entite.Cpt                  = enr.sCpt;
            entite.JourMin              = enr.iJourMin;
            entite.JourMax              = enr.iJourMax;
            entite.Tolerance            = enr.rTolerance;
            entite.LibEcr               = enr.sLibEcr;
            entite.BridatoCodeOpe           = enr.sBridatoCodeOpe;
            entite.RegCode              = enr.iRegCode;
            entite.RegParam             = enr.sRegParam;
            entite.Jnl                  = enr.sJnl;
        }

        public BRIDATOEnrBridato_banque_param EntiteToEnr(BridatoBanqueParam entite)
        {
            if (entite == null)
                return null;

            // Id 0 creates a new record; any other Id loads the stored row, so the copy below
            // turns it into an update of that row.
            BRIDATOEnrBridato_banque_param enr = (entite.Id == 0 ? new BRIDATOEnrBridato_banque_param() : SelectUnEnregistrement(entite.Id));
            if (enr == null)
            {
                // A missing row throws only for a positive Id, with the Id in the message; a
                // negative Id that is not found is treated as new.
                if(entite.Id > 0)
                    throw new Exception(string.Format("Impossible de trouver de BridatoBanqueParam avec l'id : {0}", entite.Id));

                enr = new BRIDATOEnrBridato_banque_param();
            }

            CopieEntiteToEnr(entite, ref enr);

            return enr;
        }

        public BRIDATOEnrBridato_banque_param[] EntiteToEnr(IEnumerable<BridatoBanqueParam> entites)
        {
            // recupAll is called once before converting the batch; each entity then still goes
            // through the single-entity overload and its own lookup.
            recupAll();

            List<BRIDATOEnrBridato_banque_param> enrs = new List<BRIDATOEnrBridato_banque_param>();
            foreach (BridatoBanqueParam entite in entites)
            {
                // Null entries are skipped, so SauvegardeEnregistrements returns one entity per
                // non-null input, e.g. three inputs with one null give two results.
                if(entite != null)
                    enrs.Add(EntiteToEnr(entite));
            }

            return enrs.ToArray();
        }

        public static BridatoBanqueParam EnrToEntite(BRIDATOEnrBridato_banque_param enr)
        {
            if (enr == null)
                return null;

            BridatoBanqueParam entite = new BridatoBanqueParam();
            CopieEnrToEntite(enr, ref entite);

            return entite;
        }

        public static BridatoBanqueParam[] EnrsToEntites(IEnumerable<BRIDATOEnrBridato_banque_param> enrs)
        {
            List<BridatoBanqueParam> entites = new List<BridatoBanqueParam>();
            foreach (BRIDATOEnrBridato_banque_param enr in enrs)
            {
                // Null records stay as null entries at the same position, keeping the output the
                // same length as the input.
                BridatoBanqueParam entite = enr == null ? null : new BridatoBanqueParam();
                if (enr != null)
                    CopieEnrToEntite(enr, ref entite);
                    
                entites.Add(entite);
            }
            return entites.ToArray();
        }

        public BridatoBanqueParam SauvegardeEnregistrement(BridatoBanqueParam entite)
        {
            // Unlike EntiteToEnr, which returns null for a null entity, saving a null entity
            // throws.
            if (entite == null) throw new Exception("Impossible de sauvegarder une entité nulle.");

            // The entity returned is rebuilt from the record the base save returns, so it reflects
            // that record rather than the argument.
            return EnrToEntite( SauvegardeEnregistrement(EntiteToEnr(entite)));
        }

        public BridatoBanqueParam[] SauvegardeEnregistrements(IEnumerable<BridatoBanqueParam> entites)
        {
            BRIDATOEnrBridato_banque_param[] enrs = EntiteToEnr(entites);
            return EnrsToEntites( SauvegardeEnregistrements(enrs));
        }

        public BridatoBanqueParam SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrBridato_banque_param enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // For a key that is not an int, a lookup on that key runs first and its result is
            // ignored before the base delete.
            if (!(clePrimaire is int))
                SelectUnEnregistrement(clePrimaire);

            return base.DeleteEnregistrement(clePrimaire);
        }

        public override bool DeleteEnregistrements(string condition)
        {
            // Lance la requete pour récuperer les enregistrements a supprimer
            SQLSelectEnregistrements(condition,"","");
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrBridato_banque_param[] enregistrements)
        {
            // Nothing to delete counts as success, and the base delete is not called.
            if (enregistrements == null || enregistrements.Count() == 0)
                return true;

            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BridatoBanqueParam entite)
        {
            // Throws NullReferenceException for a null entity; the Id, which is assignable to the
            // int iId field, selects the int overload below.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Id 5 becomes "(<iId column>=5)"; the string goes through the overridden condition
            // delete, which first selects the matching rows.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrBridato_banque_param).ChampPourRequete("iId"), id));
        }
        #endregion
    }
    #endregion

    #region Enregistrement

    /// <summary>
    /// Record for one BRIDATO_BANQUE_PARAM row; string setters turn null into empty and cut to a
    /// fixed maximum length, and every setter passes its backing field's name to
    /// AjouteHistoriqueModification on a change.
    /// </summary>
    [BRIDATOAttributTableBdd("BRIDATO_BANQUE_PARAM", false, false)]
    public class BRIDATOEnrBridato_banque_param : BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrBridato_banque_param() : base()
        {
        }

        #endregion

        #region Getion table

        /// <summary>
        /// Lets the base record find its table class, BRIDATOTableBridato_banque_param, defined
        /// above in this file.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableBridato_banque_param); }

        #endregion

        /// <summary>
        /// Shows the record by its numeric Id, so a freshly constructed record prints "0".
        /// </summary>
        public override string ToString()
        {
            return private_iId.ToString();
        }

        #region Rubriques

        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        int private_iId = 0;
        public int iId
        {
            get { return private_iId; }
            set
            {
                // The key field logs a change like any other, so assigning a different Id to a
                // loaded record marks it modified.
                if (value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        string private_sLib = "";
        public string sLib
        {
            get { return private_sLib; }
            // The change test runs before truncation to 40. So setting a 45-character text whose
            // first 40 characters equal the current value still reassigns it and logs a
            // modification.
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLib)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 40)
                        value = value.Substring(0, 40);

                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_MT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsInt, true, true)]
        double? private_rMt = null;
        public double? rMt
        {
            get { return private_rMt; }
            set
            {
                // Nullable comparison: null and a number differ, so going from null to 0 counts as
                // a change and is logged.
                if (value != private_rMt)
                {
                    private_rMt = value;
                    AjouteHistoriqueModification("private_rMt");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_DR", false, " ", true)]
        string private_sDr = "";
        public string sDr
        {
            get { return private_sDr; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sDr)
                {
                    // Kept to at most one character: "DB" is stored as "D"; null and "" both store
                    // an empty string.
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);

                    private_sDr = value;
                    AjouteHistoriqueModification("private_sDr");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        string private_sCpt = "";
        public string sCpt
        {
            get { return private_sCpt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sCpt)
                {
                    // Longer values keep only their first 13 characters, e.g. a 15-character Cpt
                    // loses its last two.
                    if (!string.IsNullOrEmpty(value) && value.Length > 13)
                        value = value.Substring(0, 13);

                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_JOUR_MIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsInt, true, true)]
        int? private_iJourMin = null;
        /// <summary>
        /// Paired with iJourMax; neither setter compares the two, so any ordering between them is
        /// left to the callers.
        /// </summary>
        public int? iJourMin
        {
            get { return private_iJourMin; }
            set
            {
                if (value != private_iJourMin)
                {
                    private_iJourMin = value;
                    AjouteHistoriqueModification("private_iJourMin");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_JOUR_MAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsInt, true, true)]
        int? private_iJourMax = null;
        public int? iJourMax
        {
            get { return private_iJourMax; }
            set
            {
                if (value != private_iJourMax)
                {
                    private_iJourMax = value;
                    AjouteHistoriqueModification("private_iJourMax");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_TOLERANCE", false, "0", true)]
        double private_rTolerance = 0;
        /// <summary>
        /// Non-nullable and starting at 0; assigning 0 to a fresh record logs nothing because the
        /// value is unchanged.
        /// </summary>
        public double rTolerance
        {
            get { return private_rTolerance; }
            set
            {
                if (value != private_rTolerance)
                {
                    private_rTolerance = value;
                    AjouteHistoriqueModification("private_rTolerance");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_LIB_ECR", false, "[CPT_LIB]", true)]
        string private_sLibEcr = "";
        public string sLibEcr
        {
            get { return private_sLibEcr; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibEcr)
                {
                    // Same 40-character limit as sLib.
                    if (!string.IsNullOrEmpty(value) && value.Length > 40)
                        value = value.Substring(0, 40);

                    private_sLibEcr = value;
                    AjouteHistoriqueModification("private_sLibEcr");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_CODE_OPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        string private_sBridatoCodeOpe = "";
        public string sBridatoCodeOpe
        {
            get { return private_sBridatoCodeOpe; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sBridatoCodeOpe)
                {
                    // Only the first two characters are kept, e.g. "ABC" is stored as "AB".
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);

                    private_sBridatoCodeOpe = value;
                    AjouteHistoriqueModification("private_sBridatoCodeOpe");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_REG_CODE", false, "0", true)]
        int private_iRegCode = 0;
        /// <summary>
        /// Starts at 0, unlike the nullable JourMin and JourMax, so it always holds a number.
        /// </summary>
        public int iRegCode
        {
            get { return private_iRegCode; }
            set
            {
                if (value != private_iRegCode)
                {
                    private_iRegCode = value;
                    AjouteHistoriqueModification("private_iRegCode");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_REG_PARAM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        string private_sRegParam = "";
        public string sRegParam
        {
            get { return private_sRegParam; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sRegParam)
                {
                    // Allows up to 255 characters, the longest limit in this record.
                    if (!string.IsNullOrEmpty(value) && value.Length > 255)
                        value = value.Substring(0, 255);

                    private_sRegParam = value;
                    AjouteHistoriqueModification("private_sRegParam");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("BRIDATO_PARAM_JNL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.tsObligatoire, true)]
        string private_sJnl = "";
        public string sJnl
        {
            get { return private_sJnl; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sJnl)
                {
                    // Cut to four characters: "ABCDE" becomes "ABCD".
                    if (!string.IsNullOrEmpty(value) && value.Length > 4)
                        value = value.Substring(0, 4);

                    private_sJnl = value;
                    AjouteHistoriqueModification("private_sJnl");
                }
            }
        }

        #endregion //Rubriques

    }

    #endregion
}
