/*
 * Pairs a table class for LOG_SQL with the record class that maps one of its rows. The table class
 * only hands the connection and the barchive flag to its generic base, and names the record type
 * through getTypeEnregistrement. The record names the table type back through getTypeBRIDATOTable,
 * so each side can find the other. Record setters turn null strings into empty ones. They store a
 * value and call AjouteHistoriqueModification with the field name only when it differs from the
 * stored one, and they cut every string to 100 characters.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.BaseSyteme.Gestion
{
    internal class BRIDATOTableLog_sql : BRIDATOTable<BRIDATOEnrLog_sql>
    {
        /// <summary>
        /// With only a connection argument, C# overload resolution prefers this constructor over
        /// the internal one, because it needs no optional parameter filled in; either way barchive
        /// is false.
        /// </summary>
        public BRIDATOTableLog_sql(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        /// <summary>
        /// Lets code in the same assembly pass barchive explicitly.
        /// </summary>
        internal BRIDATOTableLog_sql(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrLog_sql);
        }
    }

    [BRIDATOAttributTableBdd("LOG_SQL",false,false)]
    public class BRIDATOEnrLog_sql : BRIDATOEnr
    {
        /// <summary>
        /// The key is a non-nullable long that starts at 0. Setting id to 0 on a new record
        /// therefore records no modification, while any other value does.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGS_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 0)] private long private_id;
        /// <summary>
        /// This field has no initializer, so it holds DateTime.MinValue until assigned.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGS_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.TimestampNow, true, false, 1, 0)] private DateTime private_timestpDate;
        [BRIDATOAttributRubriqueBdd("LGS_BASE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sBase = "";
        [BRIDATOAttributRubriqueBdd("LGS_TABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sTable = "";
        [BRIDATOAttributRubriqueBdd("LGS_UTILISATEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sUtilisateur = "";
        [BRIDATOAttributRubriqueBdd("LGS_ACTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sAction = "";
        [BRIDATOAttributRubriqueBdd("LGS_CLE_PRIMAIRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sClePrimaire = "";

        public BRIDATOEnrLog_sql()
        {
        }
        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableLog_sql);
        public override string ToString()
        {
            // Gives "0" for a record whose id was never set.
            return private_id.ToString();
        }
        public long id
        {
            get
            {
                return private_id;
            }
            set
            {
                var myPrivate_id = private_id;
                var Valuemember = value;
                // A plain long comparison: only a different number is stored and recorded.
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
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // As in the other string setters, the test runs before truncation. A longer value
                // whose first 100 characters equal the stored text is still recorded as a change.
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
        public string sUtilisateur
        {
            get
            {
                return private_sUtilisateur;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // A null user name is stored as an empty string, and nothing is recorded if the
                // field was already empty.
                if (value != private_sUtilisateur)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sUtilisateur = value;
                    AjouteHistoriqueModification(nameof(private_sUtilisateur));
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
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sAction = value;
                    AjouteHistoriqueModification(nameof(private_sAction));
                }
            }
        }
        public string sClePrimaire
        {
            get
            {
                return private_sClePrimaire;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sClePrimaire)
                {
                    // Key text over 100 characters is cut, so a 130-character value keeps only its
                    // first 100.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sClePrimaire = value;
                    AjouteHistoriqueModification(nameof(private_sClePrimaire));
                }
            }
        }
        public DateTime timestpDate
        {
            get
            {
                return private_timestpDate;
            }
            set
            {
                // Compares ticks only; a value with an equal tick count but a different
                // DateTimeKind is left as is.
                if (value != private_timestpDate)
                {
                    private_timestpDate = value;
                    AjouteHistoriqueModification(nameof(private_timestpDate));
                }
            }
        }
    }
}
