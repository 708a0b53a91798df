/*
 * Maps the ARTICLE test table to BRIDATOEnrArticle through attributes on the private fields.
 * BRIDATOTableArticle gives the ORM tests public access to BRIDATOTable's protected count, sum,
 * selection, blob and routine helpers. Each writable property logs a change with
 * AjouteHistoriqueModification only when the value really differs, so setting a property to its
 * current value logs nothing. dhMaj, dCreation and iRemise have no setters, so they only get
 * values read back from the database.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATOTests
{
    /// <summary>
    /// Entité de test : table ARTICLE (clé auto-incrémentée, code, libellé, prix, stock depuis la version 2 de la base, document en blob)
    /// </summary>
    [BRIDATOAttributTableBdd("ARTICLE", false)]
    public class BRIDATOEnrArticle : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ART_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private long private_idId;
        [BRIDATOAttributRubriqueBdd("ART_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("ART_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 50)]
        private string private_sLibelle = "";
        [BRIDATOAttributRubriqueBdd("ART_PRIX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private decimal private_dPrix;
        /// <summary>
        /// ART_STOCK is the only column with 2 in the sixth attribute argument, matching the
        /// version in which the summary says it appears. The version-1 tests expect it to be left
        /// out.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ART_STOCK", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 2, 0)]
        private int private_iStock;
        /// <summary>
        /// Default ACDSQLConst.Maintenant: the tests expect the server to fill in the current date
        /// and time on insert, read back as a string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ART_MAJ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Maintenant, true, false, 1, 0)]
        private string private_dhMaj = "";
        /// <summary>
        /// Nullable, with a string default. The tests expect an unmodified record to read back this
        /// default after both single and grouped inserts.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ART_CREATION", false, "2024-01-01", true, true, 1, 0)]
        private DateTime? private_dCreation;
        [BRIDATOAttributRubriqueBdd("ART_REMISE", false, "0", true, true, 1, 0)]
        private int? private_iRemise;

        public long idId
        {
            get { return private_idId; }
            // Only a real change is logged, under the private field's name rather than the column
            // or the property.
            set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } }
        }

        public string sCode
        {
            get { return private_sCode; }
            // null is stored as "" but compared as null, so assigning null when the field already
            // holds "" still logs a change.
            set { if (value != private_sCode) { private_sCode = value ?? ""; AjouteHistoriqueModification("private_sCode"); } }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set { if (value != private_sLibelle) { private_sLibelle = value ?? ""; AjouteHistoriqueModification("private_sLibelle"); } }
        }

        public decimal dPrix
        {
            get { return private_dPrix; }
            set { if (value != private_dPrix) { private_dPrix = value; AjouteHistoriqueModification("private_dPrix"); } }
        }

        public int iStock
        {
            get { return private_iStock; }
            set { if (value != private_iStock) { private_iStock = value; AjouteHistoriqueModification("private_iStock"); } }
        }

        public string dhMaj
        {
            get { return private_dhMaj; }
        }

        public DateTime? dCreation
        {
            get { return private_dCreation; }
        }

        public int? iRemise
        {
            get { return private_iRemise; }
        }

        /// <summary>
        /// Links the record type to its table class; BRIDATOTableArticle returns the reverse link
        /// in getTypeEnregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableArticle);
        }

        /// <summary>
        /// La clé : l'ORM range les enregistrements sauvegardés sous ce nom.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
    }

    public class BRIDATOTableArticle : BRIDATOTable<BRIDATOEnrArticle>
    {
        public BRIDATOTableArticle(BRIDATOBddCnx cnx) : base(cnx) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrArticle);
        }

        /// <summary>
        /// An empty condition counts every row.
        /// </summary>
        public int Compte(string psCondition = "") { return SQLCompte(psCondition); }
        public decimal Somme(string psRubrique) { return SQLSomme(psRubrique); }
        public int Selection(string psCondition, string psOrderBy = "") { return SQLSelectEnregistrements(psCondition, psOrderBy); }
        /// <summary>
        /// The blob helpers address ART_DOC by row id; the blob test uses id 10 without inserting
        /// any ARTICLE row first.
        /// </summary>
        public void AjouteDocument(long id, byte[] document) { addBlob(id, "ART_DOC", document); }
        public bool ModifieDocument(long id, byte[] document) { return setBlob(id, "ART_DOC", document); }
        public byte[] Document(long id) { return getBlob(id, "ART_DOC"); }
        /// <summary>
        /// Both return rows as arrays of column values; the tests read cell [0][0].
        /// </summary>
        public object[][] Fonction(string f, params object[] p) { return ExecuteFunctionSQL(f, p); }
        public object[][] Procedure(string f, params object[] p) { return ExecuteProcedureSQL(f, p); }
    }
}
