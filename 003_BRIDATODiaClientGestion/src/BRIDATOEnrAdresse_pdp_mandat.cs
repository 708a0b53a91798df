using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Mandat de délégation d'un dossier à la plateforme agréée : statut, type, document signé et trace de validation.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ADRESSE_PDP_MANDAT", false)]
    public class BRIDATOEnrAdresse_pdp_mandat : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPM_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPM_I_STATUT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iStatut = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPM_I_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iType = 0;
        /// <summary>
        /// Link to the DAA record, 0 by default until one is set.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idDaa = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPM_CODE_VALIDATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 100)]
        private string private_sCodeValidation = "";
        /// <summary>
        /// The IP is stored as text, so its format is not checked here.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPM_IP_VALIDATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sIpValidation = "";
        /// <summary>
        /// Validation date and time kept as text, empty on a new record.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDPM_DATE_VALIDATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 14)]
        private string private_dhDateValidation = "";

        public override Type getTypeBRIDATOTable()
        {
            // Pairs this record with BRIDATOTableAdresse_pdp_mandat. Both must be renamed
            // together.
            return typeof(BRIDATOTableAdresse_pdp_mandat);
        }

        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // Logs the private field name, so this string must follow any rename of the
                    // field.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idAdr
        {
            get
            {
                return this.private_idAdr;
            }
            set
            {
                if (value != this.private_idAdr)
                {
                    this.private_idAdr = value;
                    this.AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        public int iStatut
        {
            get
            {
                return this.private_iStatut;
            }
            set
            {
                if (value != this.private_iStatut)
                {
                    this.private_iStatut = value;
                    this.AjouteHistoriqueModification("private_iStatut");
                }
            }
        }

        public int iType
        {
            get
            {
                return this.private_iType;
            }
            set
            {
                if (value != this.private_iType)
                {
                    this.private_iType = value;
                    this.AjouteHistoriqueModification("private_iType");
                }
            }
        }

        public long idDaa
        {
            get
            {
                return this.private_idDaa;
            }
            set
            {
                if (value != this.private_idDaa)
                {
                    this.private_idDaa = value;
                    this.AjouteHistoriqueModification("private_idDaa");
                }
            }
        }

        public string sCodeValidation
        {
            get
            {
                return this.private_sCodeValidation;
            }
            set
            {
                // Ordinal comparison: a code differing only in case, or null instead of empty,
                // counts as a change.
                if (value != this.private_sCodeValidation)
                {
                    this.private_sCodeValidation = value;
                    this.AjouteHistoriqueModification("private_sCodeValidation");
                }
            }
        }

        public string sIpValidation
        {
            get
            {
                return this.private_sIpValidation;
            }
            set
            {
                if (value != this.private_sIpValidation)
                {
                    this.private_sIpValidation = value;
                    this.AjouteHistoriqueModification("private_sIpValidation");
                }
            }
        }

        public string dhDateValidation
        {
            get
            {
                return this.private_dhDateValidation;
            }
            set
            {
                if (value != this.private_dhDateValidation)
                {
                    this.private_dhDateValidation = value;
                    this.AjouteHistoriqueModification("private_dhDateValidation");
                }
            }
        }
    }
}
