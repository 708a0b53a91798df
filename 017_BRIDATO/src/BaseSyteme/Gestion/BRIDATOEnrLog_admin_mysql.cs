/*
 * Maps one row of the LOG_ADMIN_MYSQL table onto a record object. Each private field carries a
 * column attribute, and each public property wraps one field. Every setter compares the incoming
 * value with the stored one. Only when they differ does it store the value and call the inherited
 * AjouteHistoriqueModification with the field's name, so assigning an equal value records nothing.
 * String setters also turn null into an empty string and cut the value to the length given as the
 * last argument of that field's column attribute. getTypeBRIDATOTable links the record to its
 * table class.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.BaseSyteme.Gestion
{
    [BRIDATOAttributTableBdd("LOG_ADMIN_MYSQL",false,false)]
    public class BRIDATOEnrLog_admin_mysql : BRIDATOEnr
    {
        /// <summary>
        /// The key is nullable and starts as null. The lifted comparison in the setter treats null
        /// against null as equal, so nothing is recorded; null to 5, or 5 to null, records a
        /// change.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGA_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.AutoI, true, true, 4, 0)] private long? private_id = null;
        /// <summary>
        /// The 14 in this attribute matches the length the dhDateSession setter cuts values to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGA_DATE_SESSION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 4, 14)] private string private_dhDateSession = "";
        [BRIDATOAttributRubriqueBdd("LGA_TYPE_BASE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AutoI, true, true, 4, 0)] private int? private_iTypeBase = null;
        [BRIDATOAttributRubriqueBdd("LGA_BASE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 4, 100)] private string private_sBase = "";
        [BRIDATOAttributRubriqueBdd("LGA_TABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 4, 100)] private string private_sTable = "";
        [BRIDATOAttributRubriqueBdd("LGA_TYPE_ACTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AutoI, true, true, 4, 0)] private int? private_iTypeAction = null;
        [BRIDATOAttributRubriqueBdd("LGA_TYPE_LOG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AutoI, true, true, 4, 0)] private int? private_iTypeLog = null;
        [BRIDATOAttributRubriqueBdd("LGA_TYPE_INFO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.AutoI, true, true, 4, 0)] private int? private_iTypeInfo = null;
        /// <summary>
        /// This is the widest column of the record; its setter cuts values to 65536 characters, the
        /// attribute's last argument.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGA_VALEUR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 4, 65536)] private string private_sValeur = "";
        /// <summary>
        /// This field has no initializer, unlike the others, so it holds DateTime.MinValue until it
        /// is set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LGA_DATE_LOG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.TimestampNow, true, false, 4, 0)] private DateTime private_timestpDateLog;

        public BRIDATOEnrLog_admin_mysql()
        {
        }
        /// <summary>
        /// Returns the type of the table class this record belongs to.
        /// </summary>
        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableLog_admin_mysql);
        public override string ToString()
        {
            // A null id gives an empty string, because Nullable<long>.ToString returns empty text
            // when there is no value.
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
                if (Valuemember != myPrivate_id)
                {
                    private_id = value;
                    AjouteHistoriqueModification(nameof(private_id));
                }
            }
        }
        public string dhDateSession
        {
            get
            {
                return private_dhDateSession;
            }
            set
            {
                // Null and empty both become an empty string before the comparison, so setting
                // null over an empty value records no change.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison uses the value before truncation. If the stored value has 14
                // characters, assigning a 20-character value that begins with it passes this test.
                // It is then cut back to the same 14 characters and still records a modification.
                if (value != private_dhDateSession)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 14)
                    {
                        value = value.Substring(0, 14);
                    }
                    private_dhDateSession = value;
                    AjouteHistoriqueModification(nameof(private_dhDateSession));
                }
            }
        }
        public int? iTypeBase
        {
            get
            {
                return private_iTypeBase;
            }
            set
            {
                var myPrivate_iTypeBase = private_iTypeBase;
                var Valuemember = value;
                // This uses the same lifted nullable comparison as id: null over null is ignored.
                if (Valuemember != myPrivate_iTypeBase)
                {
                    private_iTypeBase = value;
                    AjouteHistoriqueModification(nameof(private_iTypeBase));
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
                if (value != private_sBase)
                {
                    // Values over 100 characters keep their first 100, so a 150-character name is
                    // stored as its first 100.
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
        public int? iTypeAction
        {
            get
            {
                return private_iTypeAction;
            }
            set
            {
                var myPrivate_iTypeAction = private_iTypeAction;
                var Valuemember = value;
                // Null over null is ignored; any switch between null and a number, or between two
                // numbers, is recorded.
                if (Valuemember != myPrivate_iTypeAction)
                {
                    private_iTypeAction = value;
                    AjouteHistoriqueModification(nameof(private_iTypeAction));
                }
            }
        }
        public int? iTypeLog
        {
            get
            {
                return private_iTypeLog;
            }

            set
            {
                var myPrivate_iTypeLog = private_iTypeLog;
                var Valuemember = value;
                if (Valuemember != myPrivate_iTypeLog)
                {
                    private_iTypeLog = value;
                    AjouteHistoriqueModification(nameof(private_iTypeLog));
                }
            }
        }
        public int? iTypeInfo
        {
            get
            {
                return private_iTypeInfo;
            }
            set
            {
                var myPrivate_iTypeInfo = private_iTypeInfo;
                var Valuemember = value;
                if (Valuemember != myPrivate_iTypeInfo)
                {
                    private_iTypeInfo = value;
                    AjouteHistoriqueModification(nameof(private_iTypeInfo));
                }
            }
        }
        public string sValeur
        {
            get
            {
                return private_sValeur;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sValeur)
                {
                    // A value of 70000 characters is stored as its first 65536; the change test
                    // above saw the full text.
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);
                    }
                    private_sValeur = value;
                    AjouteHistoriqueModification(nameof(private_sValeur));
                }
            }
        }
        public DateTime timestpDateLog
        {
            get
            {
                return private_timestpDateLog;
            }
            set
            {
                // DateTime equality compares ticks only, so a value with equal ticks but a
                // different Kind counts as unchanged and is not stored.
                if (value != private_timestpDateLog)
                {
                    private_timestpDateLog = value;
                    AjouteHistoriqueModification(nameof(private_timestpDateLog));
                }
            }
        }
    }
}
