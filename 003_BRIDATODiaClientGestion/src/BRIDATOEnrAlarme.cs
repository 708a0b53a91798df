/*
 * Holds one row of the ALARME table: origin and state numbers, a date and a time kept as YYYYMMDD
 * and HHMM strings, memo and follow-up texts, ALARME_DATEHEURE_MODIF and ALARME_DATEHEURE_FIN
 * strings with a COL_CODE_MODIF value, and plain ADR_ID and COR_ID numbers instead of linked
 * records. Each property stores only a changed value and reports the private field's name to
 * AjouteHistoriqueModification. String properties map null to "". dDate and hHeure reject
 * malformed non-empty input with an exception, while the other strings are truncated to the length
 * in their attribute's last argument.
 */
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using static BRIDATO.SQL.BRIDATOAttributRubriqueBdd;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("ALARME", false)]
    public class BRIDATOEnrAlarme : BRIDATOEnr
    {
        /// <summary>
        /// Primary key; ToString returns it, so a record whose id was never set prints "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ALARME_ID", true, ACDSQLConst.Default, true, false, 6, 0)]
        private long private_idId = 0;

        [BRIDATOAttributRubriqueBdd("ALARME_I_ORIGINE", false, ACDSQLConst.Default, true, false, 6, 0)]
        private int private_iOrigine = 0;

        /// <summary>
        /// Date and time are stored as text, not as DateTime. dDate holds YYYYMMDD and hHeure holds
        /// HHMM, matching the attributes' last arguments of 8 and 4.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ALARME_DATE", false, ACDSQLConst.Default, true, false, 6, 8)]
        private string private_dDate = "";

        [BRIDATOAttributRubriqueBdd("ALARME_HEURE", false, ACDSQLConst.Default, true, false, 6, 4)]
        private string private_hHeure = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE", false, ACDSQLConst.Default, true, false, 6, 10)]
        private string private_sCol = "";

        /// <summary>
        /// The 65536 in the attribute is the same limit the s setter cuts to; ALARME_SUIVI uses the
        /// same figure.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ALARME_MEMO", false, ACDSQLConst.Default, true, false, 94, 65536)]
        private string private_s = "";

        /// <summary>
        /// Modification date-time kept as a 14-character string; unlike dDate, its setter only
        /// truncates and never checks the format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ALARME_DATEHEURE_MODIF", false, ACDSQLConst.Default, true, false, 19, 14)]
        private string private_dhDateheureModif = "";

        [BRIDATOAttributRubriqueBdd("COL_CODE_MODIF", false, ACDSQLConst.Default, true, false, 19, 10)]
        private string private_sColModif = "";

        [BRIDATOAttributRubriqueBdd("ALARME_I_ETAT", false, ACDSQLConst.Default, true, false, 301, 0)]
        private int private_iEtat = 0;

        /// <summary>
        /// ADR_ID and COR_ID are bare numbers, unlike BRIDATOEnrAdr_cor, which holds linked
        /// records. Setting idAdr or idCor loads nothing and checks no link.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID", false, ACDSQLConst.Default, true, false, 301, 0)]
        private long private_idAdr = 0;

        [BRIDATOAttributRubriqueBdd("COR_ID", false, ACDSQLConst.Default, true, false, 301, 0)]
        private long private_idCor = 0;

        [BRIDATOAttributRubriqueBdd("ALARME_DATEHEURE_FIN", false, ACDSQLConst.Default, true, false, 301, 14)]
        private string private_dhDateheureFin = "";

        /// <summary>
        /// The attribute passes "1" where the other columns pass ACDSQLConst.Default, yet the field
        /// itself starts at 0 on a new object.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ALARME_I_VERSION", false, "1", true, false, 301, 0)]
        private int private_iVersion = 0;

        [BRIDATOAttributRubriqueBdd("ALARME_SUIVI", false, ACDSQLConst.Default, true, false, 302, 65536)]
        private string private_sSuivi = "";

        public BRIDATOEnrAlarme() : base()
        {
        }

        /// <summary>
        /// Ties this record type to its table class, BRIDATOTableAlarme.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAlarme);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        #region getter setter attribut rubrique
        public long idId
        {
            get { return private_idId; }
            set
            {
                // As in every setter here, only a changed value is stored and reported to
                // AjouteHistoriqueModification under the private field's name.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public int iOrigine
        {
            get { return private_iOrigine; }
            set
            {
                if (value != private_iOrigine)
                {
                    private_iOrigine = value;
                    AjouteHistoriqueModification("private_iOrigine");
                }
            }
        }

        public string dDate
        {
            get { return private_dDate; }
            set
            {
                // A null or empty date is stored as "" without validation, which is how the date
                // is cleared.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_dDate)
                {

                    // A non-empty value must pass BRIDATODate.DateValide in YYYYMMDD form.
                    // Otherwise BRIDATOEnrExceptionDateInvalide is thrown before assignment, so
                    // the previous date stays and no modification is recorded.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.YYYYMMDD))
                        throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date de l'alarme) ");
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        public string hHeure
        {
            get { return private_hHeure; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_hHeure)
                {

                    // The same pattern applies to the time: non-empty text must pass
                    // BRIDATOHeure.HeureValide in HHMM form, or BRIDATOEnrExceptionHeureInvalide
                    // is thrown and the stored time is left unchanged.
                    if (!string.IsNullOrEmpty(value) && !BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))
                        throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure de l'alarme) ");
                    private_hHeure = value;
                    AjouteHistoriqueModification("private_hHeure");
                }
            }
        }

        public string sCol
        {
            get { return private_sCol; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCol)
                {
                    // COL_CODE is cut to 10 characters after the change test. A longer value that
                    // shares its first 10 characters with the stored one is still reported as a
                    // modification.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sCol = value;
                    AjouteHistoriqueModification("private_sCol");
                }
            }
        }

        public string s
        {
            get { return private_s; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_s)
                {
                    // Memo text over 65536 characters keeps only its first 65536; shorter text is
                    // stored as given.
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);
                    private_s = value;
                    AjouteHistoriqueModification("private_s");
                }
            }
        }

        public string dhDateheureModif
        {
            get { return private_dhDateheureModif; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_dhDateheureModif)
                {
                    // A 16-character value keeps its first 14 characters. No format check is made,
                    // so any 14 characters are accepted.
                    if (!string.IsNullOrEmpty(value) && value.Length > 14)
                        value = value.Substring(0, 14);
                    private_dhDateheureModif = value;
                    AjouteHistoriqueModification("private_dhDateheureModif");
                }
            }
        }

        public string sColModif
        {
            get { return private_sColModif; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sColModif)
                {
                    // Same 10-character cut as sCol, applied after the change test.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sColModif = value;
                    AjouteHistoriqueModification("private_sColModif");
                }
            }
        }

        public int iEtat
        {
            get { return private_iEtat; }
            set
            {
                // Any int is accepted for the state; no range is enforced here.
                if (value != private_iEtat)
                {
                    private_iEtat = value;
                    AjouteHistoriqueModification("private_iEtat");
                }
            }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set
            {
                if (value != private_idAdr)
                {
                    private_idAdr = value;
                    AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        public long idCor
        {
            get { return private_idCor; }
            set
            {
                if (value != private_idCor)
                {
                    private_idCor = value;
                    AjouteHistoriqueModification("private_idCor");
                }
            }
        }

        public string dhDateheureFin
        {
            get { return private_dhDateheureFin; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_dhDateheureFin)
                {
                    // Same 14-character cut as dhDateheureModif, also with no format check.
                    if (!string.IsNullOrEmpty(value) && value.Length > 14)
                        value = value.Substring(0, 14);
                    private_dhDateheureFin = value;
                    AjouteHistoriqueModification("private_dhDateheureFin");
                }
            }
        }

        public int iVersion
        {
            get { return private_iVersion; }
            set
            {
                // Any int is accepted; nothing in this setter relates the value to the "1" given
                // in the attribute.
                if (value != private_iVersion)
                {
                    private_iVersion = value;
                    AjouteHistoriqueModification("private_iVersion");
                }
            }
        }

        public string sSuivi
        {
            get { return private_sSuivi; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sSuivi)
                {
                    // Follow-up text shares the memo's 65536-character cut.
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                        value = value.Substring(0, 65536);
                    private_sSuivi = value;
                    AjouteHistoriqueModification("private_sSuivi");
                }
            }
        }

        #endregion getter setter attribut rubrique


    }
}
