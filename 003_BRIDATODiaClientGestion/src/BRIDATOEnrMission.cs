/*
 * Holds one row of the MISSION table as an in-memory record: each private field carries an
 * attribute naming its column, and each public property wraps one field. Setters normalize input
 * before storing it: null strings become empty, text fields are cut to the width given as the
 * attribute's last argument, and non-empty dates must pass BRIDATODate.DateValide. A setter stores
 * the value and calls AjouteHistoriqueModification with the field's private name only when the new
 * value differs from the stored one. Rules that involve other rows or tables, such as the exercise
 * lookup and the consistency of state and dates, are left to
 * BRIDATOTableMission.SauvegardeEnregistrement at save time.
 */
namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Binds the class to the MISSION table; the same name prefixes every column in the where
    /// clauses built by BRIDATOTableMission.
    /// </summary>
    [SQL.BRIDATOAttributTableBdd("MISSION", false)]
    public class BRIDATOEnrMission : BRIDATO.SQL.BRIDATOEnr
    {

        /// <summary>
        /// Fields start at their initializers: ids and numbers at 0, strings at empty, the address
        /// at null, and the timestamp at default(DateTime).
        /// </summary>
        public BRIDATOEnrMission() { }

        /// <summary>
        /// Ties this record type to BRIDATOTableMission, the table class whose
        /// SauvegardeEnregistrement completes and checks a mission before saving it.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableMission);
        }

        /// <summary>
        /// Shows only the id, so a record not yet given an id prints as 0.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        
        //---------------------------------------
        // PROPRIETES DE L' OBJET                    
        //---------------------------------------
        [SQL.BRIDATOAttributRubriqueBdd("MISS_ID", true, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private long private_idId = 0L;
        /// <summary>
        /// The 10 at the end matches the cut-off applied by the sCode setter; keep both in step if
        /// the column width changes.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_CODE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sCode = "";
        /// <summary>
        /// Links by ADR_ID to the ADRESSE row and keeps the whole address record. The name adresses
        /// is the key that BRIDATOTableMission.adresses passes to getArrayTableLie, so the two must
        /// stay identical.
        /// </summary>
        [SQL.BRIDATOAttributCleExterneBdd("adresses", "MISSION.ADR_ID", "ADRESSE.ADR_ID", 1, 1)]
        private BRIDATOEnrAdresse private_oAdresse = null;
        /// <summary>
        /// BRIDATOTableMission.recupMaxOrdre reads the highest value of this column among the
        /// missions of one address and exercise.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_I_ORDRE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private int private_iOrdre = 0;
        /// <summary>
        /// Width 255, enforced by truncation in the sLibelle setter.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_LIBELLE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 93, 255)]
        private string private_sLibelle = "";
        /// <summary>
        /// When non-empty at save time, the code must exist in the collaborator table or the save
        /// is refused.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("COL_CODE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sColCode = "";
        /// <summary>
        /// Left empty, it is filled at save time with the code of the current exercise of the
        /// mission's address.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("EXO_CODE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sExoCode = "";
        /// <summary>
        /// The value is checked against BRIDATOEnumMissionEtat only at save time, not here.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_I_ETAT", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 400, 0)]
        private int private_iEtat = 0;
        /// <summary>
        /// No range check here; the save replaces any value outside BRIDATOEnumMissionType with
        /// _RECONDUCTIBLE.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_I_TYPE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private int private_iType = 0;
        /// <summary>
        /// Dates are kept as 8-character strings in the standard date format; the save refuses a
        /// start later than the end.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_DATE_DEB", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 8)]
        private string private_dDateDeb = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISS_DATE_FIN", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 8)]
        private string private_dDateFin = "";
        /// <summary>
        /// Required at save time when the state is _TERMINE, and wiped to empty for any other
        /// state.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_DATE_TERMINE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 8)]
        private string private_dDateTermine = "";
        /// <summary>
        /// When non-empty at save time, it must name an existing row of the prestation table.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("PREST_CODE_FACTURE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sPrestCodeFacture = "";
        /// <summary>
        /// The memo column, held under the bare names private_s and s; the setter caps it at 65536
        /// characters.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_MEMO", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 15, 65536)]
        private string private_s = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISS_B_REGROUP", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 40, 0)]
        private bool private_bRegroup = false;
        [SQL.BRIDATOAttributRubriqueBdd("MISS_TEXTE1", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 150, 50)]
        private string private_sTexte1 = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISS_TEXTE2", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 150, 50)]
        private string private_sTexte2 = "";
        /// <summary>
        /// The only column here flagged ACDSQLConst.Timestamp; with no initializer it starts at
        /// DateTime.MinValue.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_TIMESTP_PSYNC", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Timestamp, true, false, 450, 0)]
        private System.DateTime private_timestpPsync;
        /// <summary>
        /// The three list codes share a 20-character width, matched by their setters.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISSLST_CODE_1", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 700, 20)]
        private string private_sMisslstCode1 = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISSLST_CODE_2", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 700, 20)]
        private string private_sMisslstCode2 = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISSLST_CODE_3", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 700, 20)]
        private string private_sMisslstCode3 = "";

        /// <summary>
        /// Every setter in this class follows the pattern seen here: compare first, and only on a
        /// difference assign and record the field's private name. Setting the current value again
        /// therefore leaves the modification history unchanged.
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// Null and empty are treated alike and stored as empty, so the field never holds null.
        /// </summary>
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                // The comparison uses the untruncated value: with ABCDEFGHIJ stored, assigning
                // ABCDEFGHIJKL counts as different, is cut back to ABCDEFGHIJ and is still
                // recorded as a modification.
                if (value != private_sCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Longer input is cut silently rather than rejected; for example, a
                        // 14-character code keeps its first 10 characters.
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        /// <summary>
        /// Change detection is by reference, so assigning another BRIDATOEnrAdresse object for the
        /// same address still counts as a modification. Null is accepted here but refused when
        /// saving.
        /// </summary>
        public BRIDATOEnrAdresse oAdresse
        {
            get { return private_oAdresse; }
            set
            {
                if (!ReferenceEquals(value, private_oAdresse))
                {
                    private_oAdresse = value;
                    AjouteHistoriqueModification("private_oAdresse");
                }
            }
        }

        /// <summary>
        /// Any int is accepted, including negatives.
        /// </summary>
        public int iOrdre
        {
            get { return private_iOrdre; }
            set
            {
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }

        /// <summary>
        /// Same normalization as sCode with a 255 limit: a 300-character label is stored as its
        /// first 255 characters.
        /// </summary>
        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLibelle)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 255)
                            value = value.Substring(0, 255);
                    }
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters; whether the code names a real collaborator is checked only when
        /// the table saves the record.
        /// </summary>
        public string sColCode
        {
            get { return private_sColCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sColCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sColCode = value;
                    AjouteHistoriqueModification("private_sColCode");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters; the save looks the exercise up by this code together with the
        /// address id.
        /// </summary>
        public string sExoCode
        {
            get { return private_sExoCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sExoCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sExoCode = value;
                    AjouteHistoriqueModification("private_sExoCode");
                }
            }
        }

        /// <summary>
        /// The save forces an undefined value to _ENCOURS, and when the result is _TERMINE it also
        /// requires dDateTermine.
        /// </summary>
        public int iEtat
        {
            get { return private_iEtat; }
            set
            {
                if (value != private_iEtat)
                {
                    private_iEtat = value;
                    AjouteHistoriqueModification("private_iEtat");
                }
            }
        }

        /// <summary>
        /// Stores any int; the save alone enforces the enum, falling back to _RECONDUCTIBLE.
        /// </summary>
        public int iType
        {
            get { return private_iType; }
            set
            {
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        /// <summary>
        /// A non-empty value must be a valid date in the standard format, or
        /// BRIDATOEnrExceptionDateInvalide is thrown and the field is left untouched. An empty
        /// value is always accepted.
        /// </summary>
        public string dDateDeb
        {
            get { return private_dDateDeb; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                // Because the change check comes first, reassigning the stored string skips date
                // validation entirely.
                if (value != private_dDateDeb)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.Standard))
                            throw new SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Début de la mission) ");
                    }
                    private_dDateDeb = value;
                    AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }

        /// <summary>
        /// Same rules as dDateDeb, with its own error message; the save also requires that this
        /// date not precede the start.
        /// </summary>
        public string dDateFin
        {
            get { return private_dDateFin; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateFin)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.Standard))
                            throw new SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Fin de la mission) ");
                    }
                    private_dDateFin = value;
                    AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }

        /// <summary>
        /// Validated like the other dates. The save clears it unless the mission state is _TERMINE,
        /// so a value set here on an unfinished mission does not survive saving.
        /// </summary>
        public string dDateTermine
        {
            get { return private_dDateTermine; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_dDateTermine)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (!BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.Standard))
                            throw new SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin des travaux sur la mission) ");
                    }
                    private_dDateTermine = value;
                    AjouteHistoriqueModification("private_dDateTermine");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters; existence in the prestation table is checked at save time.
        /// </summary>
        public string sPrestCodeFacture
        {
            get { return private_sPrestCodeFacture; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sPrestCodeFacture)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sPrestCodeFacture = value;
                    AjouteHistoriqueModification("private_sPrestCodeFacture");
                }
            }
        }

        /// <summary>
        /// Memo text capped at 65536 characters; for example, 70000 characters are stored as the
        /// first 65536.
        /// </summary>
        public string s
        {
            get { return private_s; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_s)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 65536)
                            value = value.Substring(0, 65536);
                    }
                    private_s = value;
                    AjouteHistoriqueModification("private_s");
                }
            }
        }

        /// <summary>
        /// Plain flag with change tracking; no normalization applies.
        /// </summary>
        public bool bRegroup
        {
            get { return private_bRegroup; }
            set
            {
                if (value != private_bRegroup)
                {
                    private_bRegroup = value;
                    AjouteHistoriqueModification("private_bRegroup");
                }
            }
        }

        /// <summary>
        /// Cut to 50 characters, as is sTexte2.
        /// </summary>
        public string sTexte1
        {
            get { return private_sTexte1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sTexte1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 50)
                            value = value.Substring(0, 50);
                    }
                    private_sTexte1 = value;
                    AjouteHistoriqueModification("private_sTexte1");
                }
            }
        }

        public string sTexte2
        {
            get { return private_sTexte2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sTexte2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 50)
                            value = value.Substring(0, 50);
                    }
                    private_sTexte2 = value;
                    AjouteHistoriqueModification("private_sTexte2");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks and ignores Kind, so any tick difference counts as a
        /// change while a Kind-only difference does not.
        /// </summary>
        public System.DateTime timestpPsync
        {
            get { return private_timestpPsync; }
            set
            {
                if (value != private_timestpPsync)
                {
                    private_timestpPsync = value;
                    AjouteHistoriqueModification("private_timestpPsync");
                }
            }
        }

        /// <summary>
        /// Cut to 20 characters, the width shared by all three list codes.
        /// </summary>
        public string sMisslstCode1
        {
            get { return private_sMisslstCode1; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sMisslstCode1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 20)
                            value = value.Substring(0, 20);
                    }
                    private_sMisslstCode1 = value;
                    AjouteHistoriqueModification("private_sMisslstCode1");
                }
            }
        }

        public string sMisslstCode2
        {
            get { return private_sMisslstCode2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sMisslstCode2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 20)
                            value = value.Substring(0, 20);
                    }
                    private_sMisslstCode2 = value;
                    AjouteHistoriqueModification("private_sMisslstCode2");
                }
            }
        }

        public string sMisslstCode3
        {
            get { return private_sMisslstCode3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sMisslstCode3)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 20)
                            value = value.Substring(0, 20);
                    }
                    private_sMisslstCode3 = value;
                    AjouteHistoriqueModification("private_sMisslstCode3");
                }
            }
        }

    }
}
