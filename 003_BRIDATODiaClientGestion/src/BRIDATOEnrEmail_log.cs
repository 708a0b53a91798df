/*
 * Maps one row of the EMAIL_LOG table onto a record object. Each private field carries a column
 * attribute naming its column, and each public property reads or writes exactly one of those
 * fields. Every setter compares the incoming value with the stored one, and only when they differ
 * does it store the value and call AjouteHistoriqueModification with the field's name. Assigning a
 * value that is already stored therefore leaves no history entry. String setters turn null into an
 * empty string and cut text to the column length, while the date and hour setters throw on refused
 * non-empty input before anything is stored.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Cette classe est un enregistrement de la table <see cref="BRIDATOTableEmail_log"/>
    /// </summary>
    [BRIDATOAttributTableBdd("EMAIL_LOG", false)]
    public class BRIDATOEnrEmail_log : BRIDATOEnr
    {
        /// <summary>
        /// EML_ID is the only column here whose second attribute argument is true. The field starts
        /// at 0, so a freshly built record reports 0 as its identifier until idId is set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EML_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private Int64 private_idId = 0;
        /// <summary>
        /// The link identifiers and the blob identifier below also default to 0. They go through
        /// the same change-only setter pattern as the record identifier.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private Int64 private_idAdr = 0;
        [BRIDATOAttributRubriqueBdd("COR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private Int64 private_idCor = 0;
        [BRIDATOAttributRubriqueBdd("DOCBLOB_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private Int64 private_idDocblob = 0;

        /// <summary>
        /// The last attribute argument, 10, is the same limit the sColLog setter truncates to; keep
        /// the two in step if the column size changes.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE_LOG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 10)]
        private String private_sColLog = "";
        /// <summary>
        /// The date columns do not truncate in their setters. They hand non-empty text to
        /// BRIDATODate.DateValide with the DATE_SQL format and throw if it is refused.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EML_DATE_LOG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 8)]
        private String private_dDateLog = "";
        [BRIDATOAttributRubriqueBdd("EML_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 8)]
        private String private_dDate = "";
        /// <summary>
        /// Its setter checks the text with BRIDATOHeure.HeureValide in the HEURE_CIVIL format
        /// instead of cutting it.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EML_HEURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 4)]
        private String private_hHeure = "";
        /// <summary>
        /// The subject, the four address memo columns and the summary share the 65536 length that
        /// their setters enforce by truncation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EML_MEMO_OBJET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 65536)]
        private String private_sObjet = "";
        [BRIDATOAttributRubriqueBdd("EML_MEMO_FROM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 65536)]
        private String private_sFrom = "";
        [BRIDATOAttributRubriqueBdd("EML_MEMO_TO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 65536)]
        private String private_sTo = "";
        [BRIDATOAttributRubriqueBdd("EML_MEMO_CC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 65536)]
        private String private_sCc = "";
        [BRIDATOAttributRubriqueBdd("EML_MEMO_BCC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 65536)]
        private String private_sBcc = "";
        /// <summary>
        /// The integer and boolean columns have 0 as their last attribute argument. Their setters
        /// neither clamp nor validate, so any int, including a negative one, is stored as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EML_I_TAILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private int private_iTaille = 0;
        [BRIDATOAttributRubriqueBdd("EML_I_PRIORITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private int private_iPriorite = 0;
        [BRIDATOAttributRubriqueBdd("EML_I_DRAPEAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private int private_iDrapeau = 0;
        [BRIDATOAttributRubriqueBdd("EML_I_BOITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private int private_iBoite = 0;
        [BRIDATOAttributRubriqueBdd("EML_B_PJ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private bool private_bPj = false;
        [BRIDATOAttributRubriqueBdd("EML_B_REPONDU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private bool private_bRepondu = false;
        [BRIDATOAttributRubriqueBdd("EML_B_TRANSFERER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 0)]
        private bool private_bTransferer = false;
        [BRIDATOAttributRubriqueBdd("EML_MEMO_RESUME", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 15, 65536)]
        private String private_sResume = "";
        /// <summary>
        /// This field has no initializer, so it holds default(DateTime) until assigned. Assigning
        /// that same default through timestpPsync records nothing because it compares equal.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EML_TIMESTP_PSYNC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 180, 0)]
        private DateTime private_timestpPsync;
        /// <summary>
        /// Both control columns declare 100 as their length, which matches the truncation done in
        /// sControle and sControleLocalisation.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EML_CONTROLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 300, 100)]
        private String private_sControle = "";
        [BRIDATOAttributRubriqueBdd("EML_CONTROLE_LOCALISATIOn", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQL_PAS, true, false, 300, 100)]
        private String private_sControleLocalisation = "";

        /// <summary>
        /// Constructeur vide : contruit un enregistrement 
        /// prêt à l'emploi sans remplir les champs
        /// </summary>
        public BRIDATOEnrEmail_log()
        {
        }

        /// <summary>
        /// Links this record type to BRIDATOTableEmail_log by returning its Type; no table instance
        /// is created here.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableEmail_log);
        }

        public override String ToString()
        {
            // The text form is the identifier alone: a new record gives "0", one with idId 42
            // gives "42", and no other field appears.
            return private_idId.ToString();
        }

        /// <summary>
        /// Identifiant Id
        /// </summary>
        public Int64 idId
        {
            set
            {
                // Assigning the current value is a no-op: neither the field nor the modification
                // history changes, so callers may reassign freely.
                if (value != private_idId)
                {
                    private_idId = value;
                    // The name passed is the backing field's, not the property's. It matches the
                    // field that carries the EML_ID attribute, and every setter follows the same
                    // convention.
                    AjouteHistoriqueModification("private_idId");
                }
            }
            get
            {
                return private_idId;
            }

        }

        /// <summary>
        /// The identifier is stored in ADR_ID. The setter has no range check, so 0 or negative
        /// values are accepted like any other change.
        /// </summary>
        public Int64 idAdr
        {
            set
            {
                if (value != private_idAdr)
                {
                    private_idAdr = value;
                    AjouteHistoriqueModification("private_idAdr");
                }
            }
            get
            {
                return private_idAdr;
            }

        }

        /// <summary>
        /// The identifier is stored in COR_ID and follows the same change-only pattern as idAdr.
        /// </summary>
        public Int64 idCor
        {
            set
            {
                if (value != private_idCor)
                {
                    private_idCor = value;
                    AjouteHistoriqueModification("private_idCor");
                }
            }
            get
            {
                return private_idCor;
            }

        }

        /// <summary>
        /// c'est l'identifiant du document blob
        /// </summary>
        public Int64 idDocblob
        {
            set
            {
                if (value != private_idDocblob)
                {
                    private_idDocblob = value;
                    // The history entry is named after private_idDocblob and is recorded only when
                    // the blob identifier actually changes.
                    AjouteHistoriqueModification("private_idDocblob");
                }
            }
            get
            {
                return private_idDocblob;
            }

        }

        /// <summary>
        /// Code de la collectivité du log
        /// </summary>
        public string sColLog
        {
            set
            {
                // Both null and "" become "", so the stored code is never null, and reading it
                // back after assigning null yields an empty string.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison runs before truncation. Assigning "ABCDEFGHIJKL" when
                // "ABCDEFGHIJ" is already stored counts as a change, stores the same ten
                // characters again and adds a history entry.
                if (value != private_sColLog)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        // Keeps the first 10 characters with no exception for long input. For
                        // example, "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                        value = value.Substring(0, 10);
                    }
                    private_sColLog = value;
                    AjouteHistoriqueModification("private_sColLog");
                }
            }
            get
            {
                return private_sColLog;
            }

        }

        /// <summary>
        /// Date du log historique
        /// </summary>
        public string dDateLog
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    // An empty or null date becomes "" and is stored without validation, which is
                    // how the log date is cleared.
                    value = "";
                }
                if (value != private_dDateLog)
                {
                    // Vefiris validité de la date
                    if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DATE_SQL))
                    {
                        // Thrown before the assignment, so on a refused date the previous value
                        // and the history are left untouched. The exception reaches the caller.
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date du log) ");
                    }
                    private_dDateLog = value;
                    AjouteHistoriqueModification("private_dDateLog");
                }
            }
            get
            {
                return private_dDateLog;
            }

        }

        /// <summary>
        /// Date du mail
        /// </summary>
        public string dDate
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_dDate)
                {
                    // Vefiris validité de la date
                    if (!String.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.DATE_SQL))
                    {
                        // Same rule as dDateLog: the mail date is checked in the DATE_SQL format,
                        // and a refused value leaves private_dDate unchanged.
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date du mail) ");
                    }
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
            get
            {
                return private_dDate;
            }

        }

        /// <summary>
        /// Heure du message
        /// </summary>
        public string hHeure
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    // An empty hour is stored as "" without going through HeureValide.
                    value = "";
                }
                if (value != private_hHeure)
                {
                    // Vefiris validité de l'heure
                    if (!String.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HEURE_CIVIL))
                    {
                        // On refusal this hour exception is raised before the assignment, so
                        // private_hHeure keeps its previous value and no history entry is added.
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure du mail) ");
                    }
                    private_hHeure = value;
                    AjouteHistoriqueModification("private_hHeure");
                }
            }
            get
            {
                return private_hHeure;
            }

        }

        /// <summary>
        /// Libellé de l'objet de l'e-mail 
        /// </summary>
        public string sObjet
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sObjet)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        // Subject text longer than 65536 characters is cut to its first 65536;
                        // shorter text is stored whole.
                        value = value.Substring(0, 65536);
                    }
                    private_sObjet = value;
                    AjouteHistoriqueModification("private_sObjet");
                }
            }
            get
            {
                return private_sObjet;
            }

        }

        /// <summary>
        /// De: 
        /// </summary>
        public string sFrom
        {
            // The From, To, Cc and Bcc setters follow the subject's rule: null becomes "", the
            // change check uses the raw value, and truncation to 65536 characters follows.
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sFrom)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);
                    }
                    private_sFrom = value;
                    AjouteHistoriqueModification("private_sFrom");
                }
            }
            get
            {
                return private_sFrom;
            }

        }

        /// <summary>
        /// à: 
        /// </summary>
        public string sTo
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sTo)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);
                    }
                    private_sTo = value;
                    AjouteHistoriqueModification("private_sTo");
                }
            }
            get
            {
                return private_sTo;
            }

        }

        /// <summary>
        /// Cc: 
        /// </summary>
        public string sCc
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sCc)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);
                    }
                    private_sCc = value;
                    AjouteHistoriqueModification("private_sCc");
                }
            }
            get
            {
                return private_sCc;
            }

        }

        /// <summary>
        /// BCc: 
        /// </summary>
        public string sBcc
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sBcc)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);
                    }
                    private_sBcc = value;
                    AjouteHistoriqueModification("private_sBcc");
                }
            }
            get
            {
                return private_sBcc;
            }

        }

        /// <summary>
        /// Taille du message en octets 
        /// </summary>
        public int iTaille
        {
            set
            {
                // The size is stored as given. No check ties it to the lengths of the text fields,
                // and 0 is both the default and a valid value.
                if (value != private_iTaille)
                {
                    private_iTaille = value;
                    AjouteHistoriqueModification("private_iTaille");
                }
            }
            get
            {
                return private_iTaille;
            }

        }

        /// <summary>
        /// Niveau de Priorité de l'émail
        /// </summary>
        public int iPriorite
        {
            set
            {
                if (value != private_iPriorite)
                {
                    private_iPriorite = value;
                    AjouteHistoriqueModification("private_iPriorite");
                }
            }
            get
            {
                return private_iPriorite;
            }

        }

        /// <summary>
        /// Drapeau dont dispose l'e-mail 
        /// </summary>
        public int iDrapeau
        {
            set
            {
                if (value != private_iDrapeau)
                {
                    private_iDrapeau = value;
                    AjouteHistoriqueModification("private_iDrapeau");
                }
            }
            get
            {
                return private_iDrapeau;
            }

        }

        /// <summary>
        /// Boîte dans laquelle est rangé l'e-mail.
        /// </summary>
        public int iBoite
        {
            set
            {
                // The box number is a plain int with no range check. Any value different from the
                // current one is stored and recorded.
                if (value != private_iBoite)
                {
                    private_iBoite = value;
                    AjouteHistoriqueModification("private_iBoite");
                }
            }
            get
            {
                return private_iBoite;
            }

        }

        /// <summary>
        /// Existence de pieces jointe à l'e-mail
        /// </summary>
        public bool bPj
        {
            set
            {
                // Booleans record a history entry only when toggled, so setting true twice in a
                // row logs once.
                if (value != private_bPj)
                {
                    private_bPj = value;
                    AjouteHistoriqueModification("private_bPj");
                }
            }
            get
            {
                return private_bPj;
            }

        }

        /// <summary>
        /// Stored in EML_B_REPONDU, with the same toggle-only recording as bPj.
        /// </summary>
        public bool bRepondu
        {
            set
            {
                if (value != private_bRepondu)
                {
                    private_bRepondu = value;
                    AjouteHistoriqueModification("private_bRepondu");
                }
            }
            get
            {
                return private_bRepondu;
            }

        }

        /// <summary>
        /// Mail transféré
        /// </summary>
        public bool bTransferer
        {
            set
            {
                if (value != private_bTransferer)
                {
                    private_bTransferer = value;
                    AjouteHistoriqueModification("private_bTransferer");
                }
            }
            get
            {
                return private_bTransferer;
            }

        }

        /// <summary>
        /// Résumé du corps do message en texte pur.
        /// </summary>
        public string sResume
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sResume)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        // The summary shares the 65536-character cut of the memo fields above,
                        // applied after the change check.
                        value = value.Substring(0, 65536);
                    }
                    private_sResume = value;
                    AjouteHistoriqueModification("private_sResume");
                }
            }
            get
            {
                return private_sResume;
            }

        }

        /// <summary>
        /// Stored in EML_TIMESTP_PSYNC. DateTime equality compares ticks only, so two values that
        /// differ just in Kind count as equal and are not recorded.
        /// </summary>
        public DateTime timestpPsync
        {
            set
            {
                if (value != private_timestpPsync)
                {
                    private_timestpPsync = value;
                    AjouteHistoriqueModification("private_timestpPsync");
                }
            }
            get
            {
                return private_timestpPsync;
            }

        }

        /// <summary>
        /// Phrase donnée en clair pour contrôler l'enregistrement. 
        /// </summary>
        public string sControle
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // As with sColLog, the raw value is compared before it is shortened to 100
                // characters. A longer input whose first 100 characters match the stored text is
                // still recorded as a change.
                if (value != private_sControle)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sControle = value;
                    AjouteHistoriqueModification("private_sControle");
                }
            }
            get
            {
                return private_sControle;
            }

        }

        /// <summary>
        /// Phrase donnée en clair du lieu du pb.. 
        /// </summary>
        public string sControleLocalisation
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sControleLocalisation)
                {
                    // Troncature du champ
                    if (!String.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        // The location text is cut to its first 100 characters, the length
                        // declared on its column attribute.
                        value = value.Substring(0, 100);
                    }
                    private_sControleLocalisation = value;
                    AjouteHistoriqueModification("private_sControleLocalisation");
                }
            }
            get
            {
                return private_sControleLocalisation;
            }

        }
    }

}
