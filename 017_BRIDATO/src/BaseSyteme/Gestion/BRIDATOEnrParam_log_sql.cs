/*
 * Maps rows of the PARAM_LOG_SQL table. The table class passes the connection and the barchive
 * flag to its generic base and names the record type, and the record names the table type back.
 * Each row carries a base, a table and an action, each cut to 100 characters, plus a bool column
 * and a nullable key. Setters store a value and call AjouteHistoriqueModification only when it
 * differs from the stored one.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.BaseSyteme.Gestion
{
    internal class BRIDATOTableParam_log_sql : BRIDATOTable<BRIDATOEnrParam_log_sql>
    {
        /// <summary>
        /// Overload resolution picks this constructor for single-argument calls; both constructors
        /// then give barchive false.
        /// </summary>
        public BRIDATOTableParam_log_sql(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableParam_log_sql(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrParam_log_sql);
        }


    }
    [BRIDATOAttributTableBdd("PARAM_LOG_SQL",false, false)]
    public class BRIDATOEnrParam_log_sql : BRIDATOEnr
    {
        /// <summary>
        /// The key is nullable and starts as null. Setting null again records nothing, while any
        /// number records a change.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PLS_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AutoI, true, true, 1, 0)] private long? private_id = null;
        [BRIDATOAttributRubriqueBdd("PLS_BASE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine,true, false, 1, 100)] private string private_sBase = "";
        [BRIDATOAttributRubriqueBdd("PLS_TABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sTable = "";
        [BRIDATOAttributRubriqueBdd("PLS_ACTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true,false, 1, 100)] private string private_sAction = "";
        [BRIDATOAttributRubriqueBdd("PLS_REQUETE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 0)] private bool private_bRequete;

        public BRIDATOEnrParam_log_sql()
        {
        }
        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableParam_log_sql);
        public override string ToString()
        {
            // Gives an empty string while id is null.
            return private_id.ToString();
        }

        public long? id
        {
            get
            {
                return private_id;
            }
            set
            {
                var myPrivate_id = private_id;
                var Valuemember = value;
                // Lifted comparison: null and null compare equal, and null against a number does
                // not.
                if (Valuemember != myPrivate_id)
                {
                    private_id = value;
                    AjouteHistoriqueModification(nameof(private_id));
                }
            }
        }
        public string sBase
        {

            get
            {
                return private_sBase;
            }
            
            set
            {
                // Null and empty become one empty string, so clearing an already empty field
                // records nothing.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sBase)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sBase = value;
                    AjouteHistoriqueModification(nameof(private_sBase));
                }
            }
        }
        public string sTable
        {
            get
            {
                return private_sTable;
            }
            
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sTable)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sTable = value;
                    AjouteHistoriqueModification(nameof(private_sTable));
                }
            }
        }
        public string sAction
        {
            get
            {
                return private_sAction;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sAction)
                {
                    // A 120-character action is cut to its first 100 characters after the change
                    // test has passed on the full text.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sAction = value;
                    AjouteHistoriqueModification(nameof(private_sAction));
                }
            }
        }
        public bool bRequete
        {
            get
            {
                return private_bRequete;
            }
            
            set
            {
                // The field starts false, so on a fresh record only true is recorded.
                if (value != private_bRequete)
                {
                    private_bRequete = value;
                    AjouteHistoriqueModification(nameof(private_bRequete));
                }
            }
        }
    }
}
