/*
 * Maps the SECTION_ANA, SECTION_ANA_REV and SEMAPHORE tables, plus one further record type for
 * SAUVEINFOS, onto record classes. Column attributes name each field, and setters replace null
 * with "", truncate long text and log each change. Each of the three table classes converts
 * between its records and plain entity objects. A save turns the entity into a record, either
 * loaded by key or newly created, passes it to the inherited save, and converts the result back
 * into a new entity. Deleting by entity or by typed id builds a condition on the key column and
 * goes through DeleteEnregistrements(string), which runs SQLSelectEnregistrements with that
 * condition before the inherited delete. The two integer-keyed tables treat Id 0 as a new row,
 * while the string-keyed semaphore table looks up every key and creates a record when none is
 * found.
 */
using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Record bound to SAUVEINFOS by this attribute. Each field below carries a column attribute
    /// and is changed only through its property, whose setter reports a real change with
    /// AjouteHistoriqueModification under the private field's name.
    /// </summary>
    [BRIDATOAttributTableBdd("SAUVEINFOS", false, false)]
    public class BRIDATOEnrSauveinfos : BRIDATOEnr
    {
        
        /// <summary>
        /// SI_CODE is the only column of this record whose second attribute argument is true, and
        /// ToString returns its value. The trailing 0 sits where the text columns give the length
        /// their setters truncate to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SI_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 0)]
        int private_iId = 0;

        /// <summary>
        /// The final argument, 64, is the same length the sChamps setter cuts to, so changing one
        /// without the other lets the column and the setter disagree.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SI_CHAMPS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 64)]
        string private_sChamps = "";

        /// <summary>
        /// 128 here matches the truncation in the sInfos setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SI_INFOS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 128)]
        string private_sInfos = "";
        public BRIDATOEnrSauveinfos() { }

        /// <summary>
        /// Links the record type to BRIDATOTableSauveinfos, the table class named for it.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableSauveinfos);
        }

        /// <summary>
        /// Returns the key as text, so a record with id 42 prints as "42".
        /// </summary>
        public override string ToString()
        {
            return this.private_iId.ToString();
        }
        public int iId
        {
            get { return private_iId; }
            // Assigning the current value is a no-op, so no history entry is added. Any different
            // value, including 0, is logged under "private_iId" rather than under the property
            // name.
            set { if (value != this.private_iId) { this.private_iId = value; this.AjouteHistoriqueModification("private_iId"); } }
        }
        public string sChamps
        {
            get { return private_sChamps; }
            // Null becomes "" before the comparison, so setting null on an empty field logs
            // nothing. The comparison runs before truncation: with a stored 64-character value,
            // assigning a 70-character string that starts with it still counts as different, is
            // cut back to the same 64 characters and adds a history entry.
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sChamps) { if (!string.IsNullOrEmpty(value)&& value.Length > 64) { value = value.Substring(0, 64); }; this.private_sChamps = value; this.AjouteHistoriqueModification("private_sChamps"); } }
        }
        public string sInfos
        {
            get { return private_sInfos; }
            // Same rules as sChamps with a limit of 128: a 200-character string keeps its first
            // 128 characters.
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sInfos) { if (!string.IsNullOrEmpty(value)&& value.Length > 128) { value = value.Substring(0, 128); }; this.private_sInfos = value; this.AjouteHistoriqueModification("private_sInfos"); } }
        }
}

    /// <summary>
    /// Table class for SECTION_ANA records. It adds select, save and delete by SectionAna entity on
    /// top of the inherited record-based operations; the entity holds the same five values as the
    /// record.
    /// </summary>
    public class BRIDATOTableSection_ana:  BRIDATOTable<BRIDATOEnrSection_ana>
    {

        /// <summary>
        /// A call with only a connection binds to this overload rather than the one with an
        /// optional parameter, and it passes barchive as false.
        /// </summary>
        public BRIDATOTableSection_ana(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        /// <summary>
        /// Passing barchive as true is only possible through this overload; its default never
        /// applies to one-argument calls because the other constructor wins.
        /// </summary>
        public BRIDATOTableSection_ana(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx,barchive)
        {
        }
        /// <summary>
        /// Tells the base class which record type this table holds; it pairs with
        /// getTypeBRIDATOTable on BRIDATOEnrSection_ana.
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrSection_ana);
        }

        /// <summary>
        /// Rebuilds new entity objects from the base class's enregistrements on every read, so
        /// later loads are not reflected in an array already taken, and edits to those entities do
        /// not reach the records.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna[] Entites
        {
            get { return BRIDATOTableSection_ana.EnrsToEntites(this.enregistrements); }
        }
        #region Convertisseurs BRIDATO.ICompte.Gestion.Entites.Dossier.D_ComptaEnrSection_ana <=> BRIDATOEnrSection_ana
        /// <summary>
        /// Assigns through the record's setters, so null strings become "", N1 to N3 are cut to 20
        /// characters and Lib to 64, and each field that actually changes is logged.
        /// </summary>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna entite, ref BRIDATOEnrSection_ana enr)
        {
            enr.iId = entite.Id;
            enr.sN1 = entite.N1;
            enr.sN2 = entite.N2;
            enr.sN3 = entite.N3;
            enr.sLib = entite.Lib;
        }

        /// <summary>
        /// Static so that EnrToEntite and EnrsToEntites can use it without a table instance; it
        /// copies the values straight across with no checks.
        /// </summary>
        private static void CopieEnrToEntite(BRIDATOEnrSection_ana enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna entite)
        {
            entite.Id = enr.iId;
            entite.N1 = enr.sN1;
            entite.N2 = enr.sN2;
            entite.N3 = enr.sN3;
            entite.Lib = enr.sLib;
            }

        /// <summary>
        /// Builds the record to save, so that only the entity's values replace what is stored. A
        /// null entity gives null.
        /// </summary>
        public BRIDATOEnrSection_ana EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna entite)
        {
            if (entite == null) { return null; }
            // Id 0 gives a new record without a lookup; any other Id calls SelectUnEnregistrement,
            // e.g. SelectUnEnregistrement(7) for Id 7.
            BRIDATOEnrSection_ana enr = entite.Id == 0 ?  new BRIDATOEnrSection_ana() : SelectUnEnregistrement( entite.Id);
            if (enr == null)
            {
                // Only positive ids must exist: Id 7 with no stored record throws, while a
                // negative id such as -3 that finds nothing falls through to a fresh record like
                // Id 0.
                if (entite.Id > 0) { throw new Exception(String.Format("Impossible de trouver de SectionAna avec l'id : {0}", entite.Id)); }
                enr = new BRIDATOEnrSection_ana();
            }
            CopieEntiteToEnr(entite, ref enr);                              
            return enr;
        }
        
        /// <summary>
        /// Converts a batch for SauvegardeEnregistrements, with recupAll called once before any of
        /// the per-entity lookups made by the single-entity overload.
        /// </summary>
        public BRIDATOEnrSection_ana[] EntiteToEnr(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna> entites)
        {
            this.recupAll();
            var res = new System.Collections.Generic.List < BRIDATOEnrSection_ana >();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna entite in entites)
            {
                // Null entities are skipped, so [a, null, b] yields two records and result
                // positions no longer match input positions. An unknown positive Id in any entity
                // throws and stops the whole batch.
                if (entite != null) { res.Add(this.EntiteToEnr(entite)); }                
            }
            return res.ToArray();
        }
        
        /// <summary>
        /// Returns null for a null record, otherwise a new entity filled by CopieEnrToEntite.
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna EnrToEntite(BRIDATOEnrSection_ana enr)
        {
            if (enr == null) { return null; }                                                           
            var entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Unlike the collection EntiteToEnr, nulls are kept in place: [r1, null] gives [e1, null],
        /// so the output length equals the input length. A null enrs makes the foreach throw.
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrSection_ana> enrs)
        {
            var entites = new System.Collections.Generic.List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna>();
            foreach (var enr in enrs)
            {                                                      
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna entite = enr==null ?  null : new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna();
                if (enr!=null) { CopieEnrToEntite(enr, ref entite); }
                entites.Add(entite);
            }
            return entites.ToArray();
        }
        #endregion

        #region Fonctions surchargées pour la gestion en Entité
        /// <summary>
        /// Throws on a null entity before any lookup. Otherwise EntiteToEnr builds the record,
        /// which can throw for an unknown positive Id. The inherited record save runs, and its
        /// returned record is converted into a new entity instead of updating the caller's object.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            return BRIDATOTableSection_ana.EnrToEntite((this.SauvegardeEnregistrement(EntiteToEnr(entite))));
        }

        /// <summary>
        /// Null entities are dropped by EntiteToEnr before saving, so two entities plus a null give
        /// at most two results. The order follows the array returned by the inherited save.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna> entites)
        {
            BRIDATOEnrSection_ana[] enrs = EntiteToEnr(entites);
            return BRIDATOTableSection_ana.EnrsToEntites(this.SauvegardeEnregistrements(enrs));
        }

        /// <summary>
        /// If the inherited lookup returns null for the key, EnrToEntite passes that null back.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna SelectUneEntite(object clePrimaire)
        {
            return BRIDATOTableSection_ana.EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// Adds no behaviour of its own to the inherited record delete.
        /// </summary>
        public override bool DeleteEnregistrement(BRIDATOEnrSection_ana enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        /// <summary>
        /// Only non-int keys get the extra SelectUnEnregistrement call. A call with an int argument
        /// binds to DeleteEnregistrement(int) instead, so this override sees an int only when the
        /// key is typed as object.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // permet la vérification de l'existence de l'enregistrement
            if (!(clePrimaire is int)) { this.SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }
        /// <summary>
        /// DeleteEnregistrement(int) and the entity overload both end here. The same condition is
        /// passed to SQLSelectEnregistrements first and then to the inherited delete.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        /// <summary>
        /// A null or empty array returns true at once without reaching the base class, so an empty
        /// delete counts as success.
        /// </summary>
        public override bool DeleteEnregistrements(BRIDATOEnrSection_ana[] enregistrements)
        {
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        /// <summary>
        /// Deletes by the entity's Id alone through the int overload; its other values play no
        /// part, and a null entity throws when Id is read.
        /// </summary>
        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAna entite)
        {
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // For id 12 this builds "(col=12)", where col is whatever ChampPourRequete returns for
            // the iId property of the record type. The id is an int, so it is written without
            // quotes.
            return DeleteEnregistrements(String.Format("({0}={1})", BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSection_ana), "iId"), id));
        }
        #endregion
    }


    /// <summary>
    /// Record for SECTION_ANA: an integer key, three codes limited to 20 characters and a label
    /// limited to 64. The setters follow the same compare, truncate and log pattern as the
    /// SAUVEINFOS record.
    /// </summary>
    [BRIDATOAttributTableBdd("SECTION_ANA", false, false)]
    public class BRIDATOEnrSection_ana : BRIDATOEnr
    {

        /// <summary>
        /// Exposed as iId, the property name passed to ChampPourRequete when deletes by id build
        /// their condition.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SEC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 0)]
        int private_iId = 0;

        /// <summary>
        /// N1 to N3 share the 20-character length that their setters enforce.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SEC_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 20)]
        string private_sN1 = "";

        [BRIDATOAttributRubriqueBdd("SEC_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 20)]
        string private_sN2 = "";

        [BRIDATOAttributRubriqueBdd("SEC_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 20)]
        string private_sN3 = "";

        /// <summary>
        /// 64 matches the truncation in the sLib setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SEC_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 64)]
        string private_sLib = "";
        public BRIDATOEnrSection_ana() { }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableSection_ana);
        }

        public override string ToString()
        {
            // Returns the key as text, "0" for a record not yet given an id.
            return this.private_iId.ToString();
        }
        public int iId
        {
            get { return private_iId; }
            // When EntiteToEnr copies Id 0 onto a new record the value is unchanged, so no history
            // entry is added for the key.
            set { if (value != this.private_iId) { this.private_iId = value; this.AjouteHistoriqueModification("private_iId"); } }
        }
        public string sN1
        {
            get { return private_sN1; }
            // A 25-character code keeps its first 20 characters. Because the comparison runs
            // before truncation, assigning the same long code again logs again.
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sN1) { if (!string.IsNullOrEmpty(value)&& value.Length > 20) { value = value.Substring(0, 20); }; this.private_sN1 = value; this.AjouteHistoriqueModification("private_sN1"); } }
        }
        public string sN2
        {
            get { return private_sN2; }
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sN2) { if (!string.IsNullOrEmpty(value)&& value.Length > 20) { value = value.Substring(0, 20); }; this.private_sN2 = value; this.AjouteHistoriqueModification("private_sN2"); } }
        }
        public string sN3
        {
            get { return private_sN3; }
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sN3) { if (!string.IsNullOrEmpty(value)&& value.Length > 20) { value = value.Substring(0, 20); }; this.private_sN3 = value; this.AjouteHistoriqueModification("private_sN3"); } }
        }
        public string sLib
        {
            get { return private_sLib; }
            // Labels longer than 64 characters keep their first 64.
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sLib) { if (!string.IsNullOrEmpty(value)&& value.Length > 64) { value = value.Substring(0, 64); }; this.private_sLib = value; this.AjouteHistoriqueModification("private_sLib"); } }
        }
}

    /// <summary>
    /// Same entity mapping as the SECTION_ANA table, for SectionAnaRev entities that carry Coll and
    /// Superv in place of a label.
    /// </summary>
    public class BRIDATOTableSection_ana_rev:  BRIDATOTable<BRIDATOEnrSection_ana_rev>
    {

        /// <summary>
        /// As with sections, a one-argument call binds here with barchive false.
        /// </summary>
        public BRIDATOTableSection_ana_rev(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        public BRIDATOTableSection_ana_rev(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx,barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrSection_ana_rev);
        }

        /// <summary>
        /// Builds new SectionAnaRev objects from the loaded records on each read.
        /// </summary>
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev[] Entites
        {
            get { return BRIDATOTableSection_ana_rev.EnrsToEntites(this.enregistrements); }
        }
        #region Convertisseurs BRIDATO.ICompte.Gestion.Entites.Dossier.D_ComptaEnrSection_ana_rev <=> BRIDATOEnrSection_ana_rev
        /// <summary>
        /// Coll and Superv pass through setters that cut them to 10 characters, so a 12-character
        /// Coll is held on the record as its first 10.
        /// </summary>
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev entite, ref BRIDATOEnrSection_ana_rev enr)
        {
            enr.iId = entite.Id;
            enr.sN1 = entite.N1;
            enr.sN2 = entite.N2;
            enr.sN3 = entite.N3;
            enr.sColl = entite.Coll;
            enr.sSuperv = entite.Superv;
        }

        private static void CopieEnrToEntite(BRIDATOEnrSection_ana_rev enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev entite)
        {
            entite.Id = enr.iId;
            entite.N1 = enr.sN1;
            entite.N2 = enr.sN2;
            entite.N3 = enr.sN3;
            entite.Coll = enr.sColl;
            entite.Superv = enr.sSuperv;
            }

        public BRIDATOEnrSection_ana_rev EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev entite)
        {
            if (entite == null) { return null; }
            // Same rule as for sections: Id 0 skips the lookup and any other Id is loaded first.
            BRIDATOEnrSection_ana_rev enr = entite.Id == 0 ?  new BRIDATOEnrSection_ana_rev() : SelectUnEnregistrement( entite.Id);
            if (enr == null)
            {
                // An unknown positive Id throws with the SectionAnaRev message; a negative one
                // that finds nothing becomes a new record.
                if (entite.Id > 0) { throw new Exception(String.Format("Impossible de trouver de SectionAnaRev avec l'id : {0}", entite.Id)); }
                enr = new BRIDATOEnrSection_ana_rev();
            }
            CopieEntiteToEnr(entite, ref enr);                              
            return enr;
        }
        
        public BRIDATOEnrSection_ana_rev[] EntiteToEnr(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev> entites)
        {
            // recupAll runs before the per-entity lookups; null entities in the loop below are
            // skipped.
            this.recupAll();
            var res = new System.Collections.Generic.List < BRIDATOEnrSection_ana_rev >();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev entite in entites)
            {
                if (entite != null) { res.Add(this.EntiteToEnr(entite)); }                
            }
            return res.ToArray();
        }
        
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev EnrToEntite(BRIDATOEnrSection_ana_rev enr)
        {
            if (enr == null) { return null; }                                                           
            var entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev();
            CopieEnrToEntite(enr, ref entite); 
            return entite;
        }

        /// <summary>
        /// Nulls are kept at their positions, so the output has the same length as the input.
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrSection_ana_rev> enrs)
        {
            var entites = new System.Collections.Generic.List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev>();
            foreach (var enr in enrs)
            {                                                      
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev entite = enr==null ?  null : new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev();
                if (enr!=null) { CopieEnrToEntite(enr, ref entite); } 
                entites.Add(entite);
            }
            return entites.ToArray();
        }
        #endregion

        #region Fonctions surchargées pour la gestion en Entité
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev entite)
        {
            // Fails on null before any database lookup happens.
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            return BRIDATOTableSection_ana_rev.EnrToEntite((this.SauvegardeEnregistrement(EntiteToEnr(entite))));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev> entites)
        {
            BRIDATOEnrSection_ana_rev[] enrs = EntiteToEnr(entites);
            // Results can be fewer than the inputs because EntiteToEnr drops null entities.
            return BRIDATOTableSection_ana_rev.EnrsToEntites(this.SauvegardeEnregistrements(enrs));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev SelectUneEntite(object clePrimaire)
        {
            return BRIDATOTableSection_ana_rev.EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrSection_ana_rev enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // permet la vérification de l'existence de l'enregistrement
            if (!(clePrimaire is int)) { this.SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // The condition is selected first and then passed unchanged to the inherited delete.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrSection_ana_rev[] enregistrements)
        {
            // An empty or null array reports success without calling the base class.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.SectionAnaRev entite)
        {
            // Only the Id is used; a null entity throws here.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(int id)
        {
            // Same condition shape as for sections, e.g. "(col=5)" for id 5, with the column name
            // taken from the SectionAnaRev record type.
            return DeleteEnregistrements(String.Format("({0}={1})", BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSection_ana_rev), "iId"), id));
        }
        #endregion
    }


    /// <summary>
    /// Record for SECTION_ANA_REV: the same integer key and three 20-character codes as
    /// SECTION_ANA, plus two fields limited to 10 characters.
    /// </summary>
    [BRIDATOAttributTableBdd("SECTION_ANA_REV", false, false)]
    public class BRIDATOEnrSection_ana_rev : BRIDATOEnr
    {

        [BRIDATOAttributRubriqueBdd("SECR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 0)]
        int private_iId = 0;

        [BRIDATOAttributRubriqueBdd("SECR_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 20)]
        string private_sN1 = "";

        [BRIDATOAttributRubriqueBdd("SECR_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 20)]
        string private_sN2 = "";

        [BRIDATOAttributRubriqueBdd("SECR_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 20)]
        string private_sN3 = "";

        /// <summary>
        /// 10 matches the length the sColl setter truncates to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SECR_COLL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 10)]
        string private_sColl = "";

        /// <summary>
        /// 10 matches the length the sSuperv setter truncates to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SECR_SUPERV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 10)]
        string private_sSuperv = "";
        public BRIDATOEnrSection_ana_rev() { }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableSection_ana_rev);
        }

        public override string ToString()
        {
            return this.private_iId.ToString();
        }
        public int iId
        {
            get { return private_iId; }
            set { if (value != this.private_iId) { this.private_iId = value; this.AjouteHistoriqueModification("private_iId"); } }
        }
        public string sN1
        {
            get { return private_sN1; }
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sN1) { if (!string.IsNullOrEmpty(value)&& value.Length > 20) { value = value.Substring(0, 20); }; this.private_sN1 = value; this.AjouteHistoriqueModification("private_sN1"); } }
        }
        public string sN2
        {
            get { return private_sN2; }
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sN2) { if (!string.IsNullOrEmpty(value)&& value.Length > 20) { value = value.Substring(0, 20); }; this.private_sN2 = value; this.AjouteHistoriqueModification("private_sN2"); } }
        }
        public string sN3
        {
            get { return private_sN3; }
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sN3) { if (!string.IsNullOrEmpty(value)&& value.Length > 20) { value = value.Substring(0, 20); }; this.private_sN3 = value; this.AjouteHistoriqueModification("private_sN3"); } }
        }
        public string sColl
        {
            get { return private_sColl; }
            // A value longer than 10 characters keeps its first 10 and is logged as a change.
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sColl) { if (!string.IsNullOrEmpty(value)&& value.Length > 10) { value = value.Substring(0, 10); }; this.private_sColl = value; this.AjouteHistoriqueModification("private_sColl"); } }
        }
        public string sSuperv
        {
            get { return private_sSuperv; }
            // Same 10-character rule as sColl.
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sSuperv) { if (!string.IsNullOrEmpty(value)&& value.Length > 10) { value = value.Substring(0, 10); }; this.private_sSuperv = value; this.AjouteHistoriqueModification("private_sSuperv"); } }
        }
}

    /// <summary>
    /// Table class for SEMAPHORE, keyed by a string rather than an int, which changes how
    /// EntiteToEnr finds records and how deletes quote the key.
    /// </summary>
    public class BRIDATOTableSemaphore:  BRIDATOTable<BRIDATOEnrSemaphore>
    {

        public BRIDATOTableSemaphore(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        public BRIDATOTableSemaphore(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx,barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrSemaphore);
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore[] Entites
        {
            get { return BRIDATOTableSemaphore.EnrsToEntites(this.enregistrements); }
        }
        #region Convertisseurs BRIDATO.ICompte.Gestion.Entites.Dossier.D_ComptaEnrSemaphore <=> BRIDATOEnrSemaphore
        private void CopieEntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore entite, ref BRIDATOEnrSemaphore enr)
        {
            enr.sId = entite.Id;
            enr.sVal = entite.Val;
        }

        private static void CopieEnrToEntite(BRIDATOEnrSemaphore enr, ref BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore entite)
        {
            entite.Id = enr.sId;
            entite.Val = enr.sVal;
            }

        public BRIDATOEnrSemaphore EntiteToEnr(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore entite)
        {
            if (entite == null) { return null; }
            // There is no Id 0 shortcut and no error. Every entity's key is looked up, an empty Id
            // included, and a key with no stored record yields a new record, so a save acts as
            // insert-or-update on that key.
            BRIDATOEnrSemaphore enr = SelectUnEnregistrement( entite.Id);
            if (enr == null)
            {
                enr = new BRIDATOEnrSemaphore();
            }
            CopieEntiteToEnr(entite, ref enr);                              
            return enr;
        }
        
        public BRIDATOEnrSemaphore[] EntiteToEnr(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore> entites)
        {
            // recupAll runs before the per-entity lookups; null entities are skipped, so the
            // result can be shorter than the input.
            this.recupAll();
            var res = new System.Collections.Generic.List < BRIDATOEnrSemaphore >();
            foreach (BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore entite in entites)
            {
                if (entite != null) { res.Add(this.EntiteToEnr(entite)); }                
            }
            return res.ToArray();
        }
        
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore EnrToEntite(BRIDATOEnrSemaphore enr)
        {
            if (enr == null) { return null; }                                                           
            var entite = new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps nulls in place, one output entity per input record.
        /// </summary>
        public static BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore[] EnrsToEntites(System.Collections.Generic.IEnumerable<BRIDATOEnrSemaphore> enrs)
        {
            var entites = new System.Collections.Generic.List<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore>();
            foreach (var enr in enrs)
            {                                                      
                BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore entite = enr==null ?  null : new BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore();
                if (enr!=null) { CopieEnrToEntite(enr, ref entite); }
                entites.Add(entite);
            }
            return entites.ToArray();
        }
        #endregion

        #region Fonctions surchargées pour la gestion en Entité
        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore SauvegardeEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore entite)
        {
            if (entite == null) { throw new Exception("Impossible de sauvegarder une entité nulle."); }
            // Throws on null; otherwise the string key decides whether the stored record is
            // updated or a new one is built.
            return BRIDATOTableSemaphore.EnrToEntite((this.SauvegardeEnregistrement(EntiteToEnr(entite))));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore[] SauvegardeEnregistrements(System.Collections.Generic.IEnumerable<BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore> entites)
        {
            BRIDATOEnrSemaphore[] enrs = EntiteToEnr(entites);
            // Nulls are dropped before the inherited save, so they have no counterpart in the
            // result.
            return BRIDATOTableSemaphore.EnrsToEntites(this.SauvegardeEnregistrements(enrs));
        }

        public BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore SelectUneEntite(object clePrimaire)
        {
            // Returns null when no record comes back for the key.
            return BRIDATOTableSemaphore.EnrToEntite(this.SelectUnEnregistrement(clePrimaire));
        }

        public override bool DeleteEnregistrement(BRIDATOEnrSemaphore enregistrement)
        {
            return base.DeleteEnregistrement(enregistrement);
        }
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // permet la vérification de l'existence de l'enregistrement
            if (!(clePrimaire is string)) { this.SelectUnEnregistrement(clePrimaire); }
            return base.DeleteEnregistrement(clePrimaire);
        }
        public override bool DeleteEnregistrements(string condition)
        {
            // Both the entity and string overloads end here, with the select running before the
            // inherited delete.
            this.SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }

        public override bool DeleteEnregistrements(BRIDATOEnrSemaphore[] enregistrements)
        {
            // Null or empty input returns true without touching the base class.
            if (enregistrements == null || enregistrements.Count() == 0) { return true; }
            return base.DeleteEnregistrements(enregistrements);
        }

        public bool DeleteEnregistrement(BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta.Semaphore entite)
        {
            // entite.Id is a string, so this goes to the quoting overload below; a null entity
            // throws.
            return DeleteEnregistrement(entite.Id);
        }

        public bool DeleteEnregistrement(string id)
        {
            // A null id becomes "" and each single quote is doubled before the value goes between
            // quotes. Id A'B gives "(col='A''B')", where col is the name ChampPourRequete returns
            // for sId.
            return DeleteEnregistrements(String.Format("({0}='{1}')", BRIDATO.ICompte.Gestion.Extension.BridatoEntityExtension.ChampPourRequete(typeof(BRIDATOEnrSemaphore), "sId"), (id ?? "").Replace("'", "''")));
        }
        #endregion
    }


    /// <summary>
    /// Record for SEMAPHORE: a text key limited to 30 characters and a value limited to 10.
    /// </summary>
    [BRIDATOAttributTableBdd("SEMAPHORE", false, false)]
    public class BRIDATOEnrSemaphore : BRIDATOEnr
    {

        /// <summary>
        /// Unlike the other keys in this file, this one is text with a declared length of 30,
        /// matching the truncation in the sId setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 30)]
        string private_sId = "";

        [BRIDATOAttributRubriqueBdd("SE_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.IDENTITE_UTILISATEUR, true, false , 1, 10)]
        string private_sVal = "";
        public BRIDATOEnrSemaphore() { }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableSemaphore);
        }

        public override string ToString()
        {
            // Returns the key itself, "" when it was never set.
            return this.private_sId;
        }
        public string sId
        {
            get { return private_sId; }
            // A key longer than 30 characters is cut to its first 30, so two keys that differ only
            // after the 30th character end up identical on the record.
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sId) { if (!string.IsNullOrEmpty(value)&& value.Length > 30) { value = value.Substring(0, 30); }; this.private_sId = value; this.AjouteHistoriqueModification("private_sId"); } }
        }
        public string sVal
        {
            get { return private_sVal; }
            // Values longer than 10 characters keep their first 10, and null is stored as "".
            set { if (string.IsNullOrEmpty(value)) { value = "";}if (value != this.private_sVal) { if (!string.IsNullOrEmpty(value)&& value.Length > 10) { value = value.Substring(0, 10); }; this.private_sVal = value; this.AjouteHistoriqueModification("private_sVal"); } }
        }
}

}
