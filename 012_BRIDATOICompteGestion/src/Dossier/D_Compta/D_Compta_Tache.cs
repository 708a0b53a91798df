/*
 * Maps Tache entities to rows of the TACHE table and back, and adds selects and deletes filtered
 * on the iEcrCode column. BRIDATOTableTache builds records from entities (a new one for Id 0, a
 * loaded one otherwise), saves them through the inherited save and copies the results back into
 * new entities. The SelectEnrsParEcrCode methods build a condition string, run it through
 * SQLSelectEnregistrements and return the table's enregistrements member. Other reads of that
 * member therefore see the last query's rows. BRIDATOEnrTache holds one row; its setters turn null
 * strings into "", cut them to fixed lengths and log real changes through
 * AjouteHistoriqueModification.
 */
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    #region Table
    public class BRIDATOTableTache : BRIDATOTable<BRIDATOEnrTache>
    {
        #region Constructeurs

        /// <summary>
        /// A call with just the connection binds here, because C# prefers the overload without an
        /// optional parameter, and it passes false for barchive.
        /// </summary>
        public BRIDATOTableTache(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        public BRIDATOTableTache(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #endregion

        #region BRIDATO

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTache);
        }

        #endregion

        /// <summary>
        /// Converts the current enregistrements, so the result follows the most recent select or
        /// delete-by-condition on this instance.
        /// </summary>
        public Tache[] Entites { get { return EnrsToEntites(enregistrements); } }

        #region Entites

        #region Copie

        /// <summary>
        /// Copies all nine properties, including iId, so the Id of the entity decides the key of
        /// the record.
        /// </summary>
        private void CopieEntiteToEnr(Tache entite, ref BRIDATOEnrTache enr)
        {
            enr.iId = entite.Id;
            enr.dDateCreation = entite.DateCreation;
            enr.sSujet = entite.Sujet;
            enr.sNote = entite.Note;
            enr.bTermine = entite.Termine;
            enr.iAvancement = entite.Avancement;
            enr.sCategorie = entite.Categorie;
            enr.iEcrCode = entite.EcrCode;
            enr.iBridatoCode = entite.BridatoCode;
        }

        private static void CopieEnrToEntite(BRIDATOEnrTache enr, ref Tache entite)
        {
            entite.Id = enr.iId;
            entite.DateCreation = enr.dDateCreation;
            entite.Sujet = enr.sSujet;
            entite.Note = enr.sNote;
            entite.Termine = enr.bTermine;
            entite.Avancement = enr.iAvancement;
            entite.Categorie = enr.sCategorie;
            entite.EcrCode = enr.iEcrCode;
            entite.BridatoCode = enr.iBridatoCode;
        }

        #endregion

        #region Conversion

        /// <summary>
        /// Id 0 gives a new record. Any other Id loads the existing one, and only the mapped
        /// properties are overwritten. A positive Id with no row throws; a negative Id with no row
        /// yields a new record that keeps that negative iId.
        /// </summary>
        public BRIDATOEnrTache EntiteToEnr(Tache entite)
        {
            if (entite == null) return null;
            BRIDATOEnrTache enr = entite.Id == 0 ? new BRIDATOEnrTache() : SelectUnEnregistrement(entite.Id);
            if (enr == null)
            {
                if (entite.Id > 0) throw new System.Exception(string.Format("Impossible de trouver de Tache avec l'id : {0}", entite.Id));
                enr = new BRIDATOEnrTache();
            }
            CopieEntiteToEnr(entite, ref enr);
            return enr;
        }

        /// <summary>
        /// recupAll is called first, then each non-null entity is converted in order. Null entries
        /// are dropped, so indexes may no longer line up with the input.
        /// </summary>
        public BRIDATOEnrTache[] EntiteToEnr(IEnumerable<Tache> entites)
        {
            recupAll();
            List<BRIDATOEnrTache> enrs = new List<BRIDATOEnrTache>();
            foreach (Tache entite in entites)
            {
                if (entite != null) enrs.Add(EntiteToEnr(entite));
            }
            return enrs.ToArray();
        }

        public static Tache EnrToEntite(BRIDATOEnrTache enr)
        {
            if (enr == null) return null;
            var entite = new Tache();
            CopieEnrToEntite(enr, ref entite);
            return entite;
        }

        /// <summary>
        /// Keeps nulls in place, e.g. [rec, null] becomes [entity, null].
        /// </summary>
        public static Tache[] EnrsToEntites(IEnumerable<BRIDATOEnrTache> enrs)
        {
            List<Tache> entites = new List<Tache>();
            foreach (BRIDATOEnrTache enr in enrs)
            {
                Tache entite = enr == null ? null : new Tache();
                if (enr != null) CopieEnrToEntite(enr, ref entite);
                entites.Add(entite);
            }
            return entites.ToArray();
        }
        #endregion

        /// <summary>
        /// A null entity throws instead of returning null. The returned Tache is built from the
        /// saved record.
        /// </summary>
        public Tache SauvegardeEnregistrement(Tache entite)
        {
            if (entite == null) throw new System.Exception("Impossible de sauvegarder une entité nulle.");
            BRIDATOEnrTache enr = EntiteToEnr(entite);
            enr = SauvegardeEnregistrement(enr);
            return EnrToEntite(enr);
        }

        /// <summary>
        /// The returned array follows the records given to the save, so null input entities leave
        /// no slot in it.
        /// </summary>
        public Tache[] SauvegardeEnregistrements(IEnumerable<Tache> entites)
        {
            BRIDATOEnrTache[] enrs = EntiteToEnr(entites);
            enrs = SauvegardeEnregistrements(enrs);
            return EnrsToEntites(enrs);
        }

        public Tache SelectUneEntite(object clePrimaire)
        {
            return EnrToEntite(SelectUnEnregistrement(clePrimaire));
        }

        /// <summary>
        /// The record it returns is the shared enregistrements array, which the next query on this
        /// table replaces.
        /// </summary>
        public BRIDATOEnrTache[] SelectEnrsParEcrCode(int idLie)
        {
            SQLSelectEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTache).ChampPourRequete("iEcrCode"), idLie));
            return enregistrements;
        }

        public BRIDATOEnrTache[] SelectEnrsParEcrCode(IEnumerable<int> idsLies)
        {
            // Null or empty input returns an empty array without querying.
            if (idsLies == null || idsLies.Count() == 0) return new BRIDATOEnrTache[0];
            string s = "";
            foreach (int id in idsLies)
            {
                s += "," + id.ToString();
            }
            // For ids 5, 7 and 9 the loop builds ",5,7,9". Substring(1) drops the first comma,
            // giving "(<column of iEcrCode> IN (5,7,9))".
            SQLSelectEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrTache).ChampPourRequete("iEcrCode"), s.Substring(1)));
            return enregistrements;
        }

        /// <summary>
        /// Null elements from the record array stay null in the entity array.
        /// </summary>
        public Tache[] SelectEntitesParEcrCode(IEnumerable<int> idLies) { return EnrsToEntites(SelectEnrsParEcrCode(idLies)); }

        public Tache[] SelectEntitesParEcrCode(int idLie) { return EnrsToEntites(SelectEnrsParEcrCode(idLie)); }

        #endregion

        #region Delete

        #region version string

        public override bool DeleteEnregistrement(BRIDATOEnrTache enregistrement) { return base.DeleteEnregistrement(enregistrement); }

        public override bool DeleteEnregistrement(object clePrimaire)
        {
            // A key that is not an int triggers a select by that key before the inherited delete.
            // The loaded record is not used here.
            if (!(clePrimaire is int)) SelectUnEnregistrement(clePrimaire);
            return base.DeleteEnregistrement(clePrimaire);
        }
        #endregion

        #region Version BRIDATORequette
        public override bool DeleteEnregistrements(string condition)
        {
            // Runs the condition as a select first, which replaces enregistrements, then deletes
            // with the same condition.
            SQLSelectEnregistrements(condition);
            return base.DeleteEnregistrements(condition);
        }
        public override bool DeleteEnregistrements(BRIDATOEnrTache[] enregistrements)
        {
            // Null or empty arrays count as success without reaching the base delete.
            if (enregistrements == null || enregistrements.Count() == 0) return true;
            return base.DeleteEnregistrements(enregistrements);
        }

        #endregion

        #region Version entités
        public bool DeleteEnregistrement(Tache entite)
        {
            // Uses only the entity's Id and goes through the condition-based delete.
            return DeleteEnregistrement(entite.Id);
        }
        public bool DeleteEnregistrement(int id)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTache).ChampPourRequete("iId"), id));
        }
        /// <summary>
        /// Removes every task whose iEcrCode equals idLie, through the select-then-delete override.
        /// </summary>
        public bool DeleteParEcrCode(int idLie)
        {
            return DeleteEnregistrements(string.Format("({0}={1})", typeof(BRIDATOEnrTache).ChampPourRequete("iEcrCode"), idLie));
        }
        public bool DeleteParEcrCode(IEnumerable<int> idsLies)
        {
            // With no ids it returns true and deletes nothing. Otherwise it builds the same comma
            // list as SelectEnrsParEcrCode, e.g. 3 and 8 give "IN (3,8)".
            if (idsLies == null || idsLies.Count() == 0) return true;
            string s = "";
            foreach (int id in idsLies)
            {
                s += "," + id.ToString();
            }
            return DeleteEnregistrements(string.Format("({0} IN ({1}))", typeof(BRIDATOEnrTache).ChampPourRequete("iEcrCode"), s.Substring(1)));
        }
        #endregion

        #endregion

    }
    #endregion

    #region Enregistrement
    [BRIDATOAttributTableBdd("TACHE", false, false)]
    public class BRIDATOEnrTache : BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrTache() : base() { }

        #endregion

        #region Table

        public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableTache); }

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
        /// Row key on TA_CODE, also returned by ToString.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TA_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 0)]
        private int private_iId = 0;

        public int iId
        {
            get { return private_iId; }
            set { if (value != private_iId) { private_iId = value; AjouteHistoriqueModification(nameof(private_iId)); } }
        }
        #endregion
        #region dDateCreation
        /// <summary>
        /// There is no initializer, so a new record holds DateTime's default value until a value is
        /// assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TA_DATE_CREATION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 8)]
        private System.DateTime private_dDateCreation;

        public System.DateTime dDateCreation
        {
            get { return private_dDateCreation; }
            set { if (value != private_dDateCreation) { private_dDateCreation = value; AjouteHistoriqueModification(nameof(private_dDateCreation)); } }
        }
        #endregion
        #region sSujet
        [BRIDATOAttributRubriqueBdd("TA_SUJET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 64)]
        private string private_sSujet = "";

        public string sSujet
        {
            get { return private_sSujet; }
            set
            {
                // Null and "" are treated alike. The 64-character cut happens after the change
                // check, so a longer value whose first 64 characters equal the stored text still
                // logs a change.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sSujet)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 64) value = value.Substring(0, 64);
                    private_sSujet = value; AjouteHistoriqueModification(nameof(private_sSujet));
                }
            }
        }
        #endregion
        #region sNote
        [BRIDATOAttributRubriqueBdd("TA_NOTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.DEFAULT, true, false, 1, 0)]
        private string private_sNote = "";

        public string sNote
        {
            get { return private_sNote; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sNote)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNote = value; AjouteHistoriqueModification(nameof(private_sNote));
                }
            }
        }
        #endregion
        #region bTermine
        /// <summary>
        /// The attribute gives "false" for this column while the field starts as false in memory.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TA_TERMINE", false, "false", true, false, 1, 0)]
        private bool private_bTermine;

        public bool bTermine
        {
            get { return private_bTermine; }
            set { if (value != private_bTermine) { private_bTermine = value; AjouteHistoriqueModification(nameof(private_bTermine)); } }
        }
        #endregion
        #region iAvancement
        [BRIDATOAttributRubriqueBdd("TA_AVANCEMENT", false, "0", true, false, 1, 0)]
        private int private_iAvancement;

        public int iAvancement
        {
            get { return private_iAvancement; }
            set { if (value != private_iAvancement) { private_iAvancement = value; AjouteHistoriqueModification(nameof(private_iAvancement)); } }
        }
        #endregion
        #region sCategorie
        /// <summary>
        /// The attribute carries "Collaborateur", but a record created in memory starts with ""
        /// until it is assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TA_CATEGORIE", false, "Collaborateur", true, false, 1, 16)]
        private string private_sCategorie = "";

        public string sCategorie
        {
            get { return private_sCategorie; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCategorie)
                {
                    // Values longer than 16 characters are cut, e.g. a 20-character category keeps
                    // its first 16.
                    if (!string.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
                    private_sCategorie = value; AjouteHistoriqueModification(nameof(private_sCategorie));
                }
            }
        }
        #endregion
        #region iEcrCode
        /// <summary>
        /// Link value that SelectEnrsParEcrCode and DeleteParEcrCode filter on.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ECR_CODE", false, "0", true, false, 1, 0)]
        private int private_iEcrCode;

        public int iEcrCode
        {
            get { return private_iEcrCode; }
            set { if (value != private_iEcrCode) { private_iEcrCode = value; AjouteHistoriqueModification(nameof(private_iEcrCode)); } }
        }
        #endregion
        #region iBridatoCode
        [BRIDATOAttributRubriqueBdd("BRIDATO_CODE", false, "0", true, false, 1, 0)]
        private int private_iBridatoCode;

        public int iBridatoCode
        {
            get { return private_iBridatoCode; }
            set
            {
                // A change is logged only when the new int differs from the stored one, so
                // assigning the same value leaves the history unchanged.
                if (value != private_iBridatoCode) { private_iBridatoCode = value; AjouteHistoriqueModification(nameof(private_iBridatoCode)); }
            }
        }
        #endregion

        #endregion

    }
    #endregion

}
