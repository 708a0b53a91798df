/*
 * Maps one row of the EXERCICE table onto private fields tagged with column attributes, and
 * exposes each field through a property whose setter normalises the value and records a
 * modification only when the value actually changes. String setters turn null into an empty string
 * and cut the codes to 10 characters. The three date setters accept only an empty string or a
 * valid AAAAMMJJ string. getTypeBRIDATOTable ties the record to BRIDATOTableExercice, which
 * validates the record, fills in derived values and saves it.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using System;
    using BRIDATO.SQL;
    using BRIDATO.Util;

    [BRIDATOAttributTableBdd("EXERCICE", false)]
    public class BRIDATOEnrExercice : BRIDATOEnr
    {
        public BRIDATOEnrExercice() : base()
        {
        }

        [BRIDATOAttributRubriqueBdd("EXO_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
        private long private_idId = 0;

        [BRIDATOAttributRubriqueBdd("EXO_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 10)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 0)]
        private long private_idAdr = 0;

        [BRIDATOAttributRubriqueBdd("EXO_DATE_DEB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 44, 8)]
        private string private_dDateDeb = "";

        [BRIDATOAttributRubriqueBdd("EXO_DATE_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 44, 8)]
        private string private_dDateFin = "";

        [BRIDATOAttributRubriqueBdd("EXO_B_CLOTURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 44, 0)]
        private bool private_bCloture = false;

        [BRIDATOAttributRubriqueBdd("EXO_B_COURANT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 44, 0)]
        private bool private_bCourant = false;

        [BRIDATOAttributRubriqueBdd("EXO_CODE_PRECEDENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 7, 10)]
        private string private_sCodePrecedent = "";

        [BRIDATOAttributRubriqueBdd("EXO_DATE_CLOTURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 44, 8)]
        private string private_dDateCloture = "";

        [BRIDATOAttributRubriqueBdd("EXO_B_CHAMPS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 472, 0)]
        private bool private_bChamps = false;

        /// <summary>
        /// Links the record type to BRIDATOTableExercice, whose getTypeEnregistrement returns
        /// BRIDATOEnrExercice in turn.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableExercice);
        }

        public override string ToString() { return this.private_idId.ToString(); }
        public long idId
        {
            get { return this.private_idId; }
            set
            {
                // Assigning the value already stored records nothing, so the history only lists
                // real changes.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sCode
        {
            get { return this.private_sCode; }
            set
            {
                // Null becomes an empty string, so the field never holds null and the change test
                // below always compares two strings.
                if (value == null) { value = ""; }
                if (value != this.private_sCode)
                {
                    // The cut runs after the change test. Assigning a 12-character value whose
                    // first 10 characters equal the stored code therefore still logs a
                    // modification, though the stored text is unchanged.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10)) { value = value.Substring(0, 10); }
                    this.private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public long idAdr
        {
            get { return this.private_idAdr; }
            set
            {
                if (value != this.private_idAdr)
                {
                    this.private_idAdr = value;
                    this.AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        public string dDateDeb
        {
            get { return this.private_dDateDeb; }
            set
            {
                if (value == null) { value = ""; }
                if (value != this.private_dDateDeb)
                {
                    // A non-empty value must be a valid AAAAMMJJ date, or
                    // BRIDATOEnrExceptionDateInvalide is thrown. An empty string clears the date,
                    // and the end and closure dates follow the same rule.
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de début de l'exercice) "); }
                    this.private_dDateDeb = value;
                    this.AjouteHistoriqueModification("private_dDateDeb");
                }
            }
        }

        public string dDateFin
        {
            get { return this.private_dDateFin; }
            set
            {
                if (value == null) { value = ""; }
                if (value != this.private_dDateFin)
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de fin de l'exercice) "); }
                    this.private_dDateFin = value;
                    this.AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }

        public bool bCloture
        {
            get { return this.private_bCloture; }
            set
            {
                if (value != this.private_bCloture)
                {
                    this.private_bCloture = value;
                    this.AjouteHistoriqueModification("private_bCloture");
                }
            }
        }

        public bool bCourant
        {
            get { return this.private_bCourant; }
            set
            {
                if (value != this.private_bCourant)
                {
                    this.private_bCourant = value;
                    this.AjouteHistoriqueModification("private_bCourant");
                }
            }
        }

        public string sCodePrecedent
        {
            get { return this.private_sCodePrecedent; }
            set
            {
                if (value == null) { value = ""; }
                if (value != this.private_sCodePrecedent)
                {
                    // Same order as sCode: null becomes an empty string, the change test runs,
                    // then anything past 10 characters is dropped.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10)) { value = value.Substring(0, 10); }
                    this.private_sCodePrecedent = value;
                    this.AjouteHistoriqueModification("private_sCodePrecedent");
                }
            }
        }

        public string dDateCloture
        {
            get { return this.private_dDateCloture; }
            set
            {
                if (value == null) { value = ""; }
                if (value != this.private_dDateCloture)
                {
                    if (!string.IsNullOrEmpty(value) && !BRIDATODate.DateValide(value, BRIDATODate.Format.AAAAMMJJ)) { throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de clôture de l'exercice) "); }
                    this.private_dDateCloture = value;
                    this.AjouteHistoriqueModification("private_dDateCloture");
                }
            }
        }

        public bool bChamps
        {
            get { return this.private_bChamps; }
            set
            {
                if (value != this.private_bChamps)
                {
                    this.private_bChamps = value;
                    this.AjouteHistoriqueModification("private_bChamps");
                }
            }
        }
    }
}
