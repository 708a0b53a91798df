/*
 * Two-way mapping between SynchroEnreg entities and rows of the SYNCHRO_ENREG table, plus save,
 * select and delete entry points that take entities. BRIDATOTableSynchro_enreg turns an entity
 * into a record (a new one, or one loaded by Id), hands it to the inherited save, then copies the
 * saved record back into a fresh entity. BRIDATOEnrSynchro_enreg holds one row. Its setters turn
 * null strings into "", cut strings to a set length and report each real change through
 * AjouteHistoriqueModification. Entites and the select methods both read the table's shared
 * enregistrements member.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    #region Table
    public class BRIDATOTableSynchro_enreg : BRIDATOTable<BRIDATOEnrSynchro_enreg>
    {
        #region Constructeurs

        /// <summary>
        /// A call with only a connection binds to this constructor, not to the one with the
        /// optional flag, and uses false for barchive.
        /// </summary>
        public BRIDATOTableSynchro_enreg(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        public BRIDATOTableSynchro_enreg(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

        #region BRIDATO

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrSynchro_enreg);
        }

        #endregion

        /// <summary>
        /// Reads whatever the last select left in enregistrements, so its content depends on which
        /// query ran before it.
        /// </summary>
        public SynchroEnreg[] Entites { get { return EnrsToEntites(enregistrements); } }

        #region Entites

        #region Copie

        private void CopieEntiteToEnr(SynchroEnreg entite, ref BRIDATOEnrSynchro_enreg enr)
        {
            enr.iId = entite.Id;
            enr.sFoncCode = entite.FoncCode;
            enr.sBase = entite.Base;
            enr.sRequete = entite.Requete;
            enr.sCommentaire = entite.Commentaire;
        }

        private static void CopieEnrToEntite(BRIDATOEnrSynchro_enreg enr, ref SynchroEnreg entite)
        {
            entite.Id = enr.iId;
            entite.FoncCode = enr.sFoncCode;
            entite.Base = enr.sBase;
            entite.Requete = enr.sRequete;
            entite.Commentaire = enr.sCommentaire;
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Id 0 means a new record. Any other Id is loaded first, so properties not copied from the
        /// entity keep their stored values. A positive Id with no match throws. A negative Id with
        /// no match (e.g. -3) gives a new record whose iId is then set to -3 by the copy.
        /// </summary>
        public BRIDATOEnrSynchro_enreg EntiteToEnr(SynchroEnreg entite)
        {
            if (entite == null) return null;
            BRIDATOEnrSynchro_enreg enr = entite.Id == 0 ? new BRIDATOEnrSynchro_enreg() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0) throw new System.Exception(string.Format("Impossible de trouver de SynchroEnreg avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrSynchro_enreg();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// recupAll runs once before the loop. Null entities are skipped, so the result can be
        /// shorter than the input: three entities with one null give two records.
        /// </summary>
        public BRIDATOEnrSynchro_enreg[] EntiteToEnr(IEnumerable<SynchroEnreg> entites)
        {
            recupAll();
            List<BRIDATOEnrSynchro_enreg> enrs = new List<BRIDATOEnrSynchro_enreg>();
            foreach (SynchroEnreg entite in entites)
            {
                if (entite != null) enrs.Add(EntiteToEnr(entite));
            }
            return enrs.ToArray();
        }

        public static SynchroEnreg EnrToEntite(BRIDATOEnrSynchro_enreg enr)
        {
            if (enr == null) return null;
            var entite = new SynchroEnreg();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Null slots are kept as null, so the output has the same length and order as the input,
        /// unlike EntiteToEnr for lists.
        /// </summary>
        public static SynchroEnreg[] EnrsToEntites(IEnumerable<BRIDATOEnrSynchro_enreg> enrs)
        {
            List<SynchroEnreg> entites = new List<SynchroEnreg>();
            foreach (BRIDATOEnrSynchro_enreg enr in enrs)
            {
                SynchroEnreg entite = enr == null ? null : new SynchroEnreg();
                if (enr != null) CopieEnrToEntite(enr, ref entite);
                entites.Add(entite);
            }
            return entites.ToArray();
        }
        #endregion

        /// <summary>
        /// Returns a new entity built from the record that the inherited save returns, not the
        /// instance passed in.
        /// </summary>
        public SynchroEnreg SauvegardeEnregistrement(SynchroEnreg entite)
        {
            if (entite == null) throw new System.Exception("Impossible de sauvegarder une entité nulle.");
            BRIDATOEnrSynchro_enreg enr = EntiteToEnr(entite);
            enr = SauvegardeEnregistrement(enr);
            return EnrToEntite(enr);
        }

        public SynchroEnreg[] SauvegardeEnregistrements(IEnumerable<SynchroEnreg> entites)
        {
            BRIDATOEnrSynchro_enreg[] enrs = EntiteToEnr(entites);
            enrs = SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrs);
        }

        public SynchroEnreg SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        #endregion

        #region Delete

        #region version string

        public override bool DeleteEnregistrement(BRIDATOEnrSynchro_enreg enregistrement) { return base.DeleteEnregistrement(enregistrement); }

        /// <summary>
        /// For a key that is not an int, a select by that key runs before the delete. Its result is
        /// not used in this method.
        /// </summary>
        public override bool DeleteEnregistrement(object clePrimaire)
        {
            if (!(clePrimaire is int)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        #endregion

        #region Version BRIDATORequette
        /// <summary>
        /// The same condition is first run as a select, which replaces enregistrements, before the
        /// inherited delete by condition.
        /// </summary>
        public override bool DeleteEnregistrements(string condition)
        {
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrSynchro_enreg[] enregistrements)
        {
            // Null or empty input returns true without calling the base method.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        #endregion

        #region Version entités
        public bool DeleteEnregistrement(SynchroEnreg entite)
        {
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(int id)
        {
            // Deletes by condition, e.g. id 42 gives "(<column of iId>=42)", so it goes through
            // the select-then-delete override above.
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrSynchro_enreg).ChampPourRequete("iId"), id));
        }
        #endregion

        #endregion

    }
    #endregion

    #region Enregistrement
    [BRIDATOAttributTableBdd("SYNCHRO_ENREG", false, false)]
    public class BRIDATOEnrSynchro_enreg : BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrSynchro_enreg() : base() { }

        #endregion

        #region Table

        public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableSynchro_enreg); }

        #endregion

        #region Override
        public override string ToString()
        {
            return iId.ToString();
        }

        #endregion

        #region Rubriques

        #region iId
        /// <summary>
        /// The row key, which ToString also returns; the last argument is 0 here, while for limited
        /// strings it matches the setter's cut length.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 0)]
        private int private_iId = 0;

        public int iId
        {
            get { return private_iId; }
            set { if (value != private_iId) { private_iId = value; AjouteHistoriqueModification(nameof(private_iId)); } }
        }
        #endregion
        #region sFoncCode
        [BRIDATOAttributRubriqueBdd("SE_FONC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 4)]
        private string private_sFoncCode = "";

        public string sFoncCode
        {
            get { return private_sFoncCode; }
            set
            {
                // The null check comes first, so null and "" are stored the same way. The
                // comparison runs before the cut: storing "ABCDE" over "ABCD" still logs a change
                // even though "ABCD" is kept.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sFoncCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 4) value = value.Substring(0, 4);
                    private_sFoncCode = value; AjouteHistoriqueModification(nameof(private_sFoncCode));
                }
            }
        }
        #endregion
        #region sBase
        [BRIDATOAttributRubriqueBdd("SE_BASE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 32)]
        private string private_sBase = "";

        public string sBase
        {
            get { return private_sBase; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sBase)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 32) value = value.Substring(0, 32);
                    private_sBase = value; AjouteHistoriqueModification(nameof(private_sBase));
                }
            }
        }
        #endregion
        #region sRequete
        [BRIDATOAttributRubriqueBdd("SE_REQUETE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 0)]
        private string private_sRequete = "";

        public string sRequete
        {
            get { return private_sRequete; }
            set
            {
                // Null becomes "", and a change is logged only when the new text differs from the
                // stored text.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sRequete)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sRequete = value; AjouteHistoriqueModification(nameof(private_sRequete));
                }
            }
        }
        #endregion
        #region sCommentaire
        [BRIDATOAttributRubriqueBdd("SE_COMMENTAIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 0)]
        private string private_sCommentaire = "";

        public string sCommentaire
        {
            get { return private_sCommentaire; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCommentaire)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sCommentaire = value; AjouteHistoriqueModification(nameof(private_sCommentaire));
                }
            }
        }
        #endregion

        #endregion

    }
    #endregion

}
