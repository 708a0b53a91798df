using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Compte d'un service extérieur (télédéclaration Net-Entreprises, JeDéclare...) défini sur
    /// un enregistrement (dossier ou société) : table et valeur de l'enregistrement, type du
    /// service et paramètres du compte en JSON (COMPTE_EXTERNE).
    /// </summary>
    [BRIDATOAttributTableBdd("COMPTE_EXTERNE", false)]
    public class BRIDATOEnrCompte_externe : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("CPTEXT_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private long private_idId = 0;
        [BRIDATOAttributRubriqueBdd("CPTEXT_I_TABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private int private_iTable = 0;
        [BRIDATOAttributRubriqueBdd("CPTEXT_VALEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 100)]
        private string private_sValeur = "";
        [BRIDATOAttributRubriqueBdd("CPTEXT_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 0)]
        private int private_iType = 0;
        [BRIDATOAttributRubriqueBdd("CPTEXT_MEMO_PARAMETRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AUCUNE, true, false, 800, 65536)]
        private string private_sParametre = "";

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCompte_externe);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId { get { return private_idId; } set { if (value != private_idId) { private_idId = value; AjouteHistoriqueModification("private_idId"); } } }
        public int iTable { get { return private_iTable; } set { if (value != private_iTable) { private_iTable = value; AjouteHistoriqueModification("private_iTable"); } } }
        /// <summary>
        /// Null is stored as "", so the field never holds null, and setting null on an empty field
        /// records no change. sParametre does the same.
        /// </summary>
        public string sValeur { get { return private_sValeur; } set { if (value == null) value = ""; if (value != private_sValeur) { private_sValeur = value; AjouteHistoriqueModification("private_sValeur"); } } }
        public int iType { get { return private_iType; } set { if (value != private_iType) { private_iType = value; AjouteHistoriqueModification("private_iType"); } } }
        public string sParametre { get { return private_sParametre; } set { if (value == null) value = ""; if (value != private_sParametre) { private_sParametre = value; AjouteHistoriqueModification("private_sParametre"); } } }
    }

    /// <summary>
    /// Filtre des comptes extérieurs : types de service, tables et valeurs des enregistrements ;
    /// parametre est le JSON du compte ajouté par AjouterCompte.
    /// </summary>
    public class BRIDATOCompteExterneFiltre
    {
        private readonly List<BRIDATOEnumLiaisonExtType> typesCompte = new List<BRIDATOEnumLiaisonExtType>();
        private readonly List<BRIDATOEnumLiaisonExtTable> typesTable = new List<BRIDATOEnumLiaisonExtTable>();
        private readonly List<string> valeurs = new List<string>();
        public string parametre;

        public void AjouterTypeCompte(BRIDATOEnumLiaisonExtType type) { typesCompte.Add(type); }
        public void AjouterTypeTable(BRIDATOEnumLiaisonExtTable table) { typesTable.Add(table); }
        public void AjouterValeur(string valeur) { valeurs.Add(valeur); }

        internal IEnumerable<BRIDATOEnrCompte_externe> Comptes()
        {
            // Cross product of the three lists. For example, 2 types, 1 table and 3 values give 6
            // records, all sharing parametre and all with id 0. An empty list yields no record,
            // and an entry added twice comes out twice. The query is lazy, so it reads the lists
            // and parametre only when enumerated.
            return from type in typesCompte from table in typesTable from valeur in valeurs
                   select new BRIDATOEnrCompte_externe { iType = (int)type, iTable = (int)table, sValeur = valeur, sParametre = parametre };
        }

        public string getConditionSQL(BRIDATOBddCnx cnx)
        {
            BRIDATOChaineSQL chaineSQL = new BRIDATOChaineSQL(cnx);
            // Starting with "1" lets each criterion be appended as " AND ...". With no criterion
            // the condition matches every row. Unlike Comptes, an empty list here means no
            // restriction on that column.
            string condition = "1";
            if (typesCompte.Count > 0)
                condition += " AND " + chaineSQL.construitConditionIn(typesCompte.Select(T => (long)T), "CPTEXT_I_TYPE");
            if (typesTable.Count > 0)
                condition += " AND " + chaineSQL.construitConditionIn(typesTable.Select(T => (long)T), "CPTEXT_I_TABLE");
            if (valeurs.Count > 0)
                condition += " AND " + chaineSQL.construitConditionIn(valeurs.ToArray(), "CPTEXT_VALEUR");
            return condition;
        }
    }

    internal class BRIDATOTableCompte_externe : BRIDATOTable<BRIDATOEnrCompte_externe>
    {
        public BRIDATOTableCompte_externe(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCompte_externe);
        }

        internal BRIDATOEnrCompte_externe[] RecupererComptes(BRIDATOCompteExterneFiltre filtre)
        {
            SQLSelectEnregistrements(filtre.getConditionSQL(cnx));
            return enregistrements;
        }

        /// <summary>Enregistre le compte du filtre, à la place de celui du même service sur l'enregistrement.</summary>
        internal bool AjouterCompte(BRIDATOCompteExterneFiltre filtre)
        {
            // Built before anything is deleted, so a filter with an empty list returns false and
            // leaves existing accounts untouched.
            BRIDATOEnrCompte_externe[] comptes = filtre.Comptes().ToArray();
            if (comptes.Length == 0) return false;
            // Old rows are picked by type, table and value only, never by parametre. Every account
            // matching any combination in the filter is replaced, whatever its JSON.
            BRIDATOEnrCompte_externe[] anciens = RecupererComptes(filtre);
            if (anciens.Length > 0) DeleteEnregistrements(anciens);
            SauvegardeEnregistrements(comptes);
            return true;
        }

        internal bool SupprimerCompte(BRIDATOEnrCompte_externe[] comptes)
        {
            // A null or empty array counts as success without touching the base.
            if (comptes == null || comptes.Length == 0) return true;
            return DeleteEnregistrements(comptes);
        }
    }
}
