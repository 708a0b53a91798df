using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Adhésion d'un dossier à la plateforme agréée (PA) pour une maille d'adressage : statut, client PIC, dates et CGU.
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("ADRESSE_PDP", false)]
    public class BRIDATOEnrAdresse_pdp : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// Only this ID column passes true as the second attribute argument. ADR_ID below passes
        /// false and ties the record to its dossier.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idAdr = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_I_STATUT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iStatut = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_I_ORIGINE_ERREUR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iOrigineErreur = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_CODE_ERR_STATUT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sCodeErrStatut = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_GUID_PIC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 50)]
        private string private_sGuidPic = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_MAILLE_ADRESSAGE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 150)]
        private string private_sMailleAdressage = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_I_TYPE_MAILLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iTypeMailleAdressage = 0;
        /// <summary>
        /// Dates are kept as text. A new record starts with an empty string rather than a default
        /// DateTime.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_DATE_DEBUT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 8)]
        private string private_dDateDebut = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_DATE_FIN", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 8)]
        private string private_dDateFin = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_VERSION_CGU", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 20)]
        private string private_sVersionCgu = "";
        /// <summary>
        /// Unlike its neighbours, this column has no ADRPDP_ prefix. Keep the name exactly as
        /// given.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_VALIDATION_CGU", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 10)]
        private string private_sColCodeValidationCgu = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_I_MANDAT_DELEGATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private int private_iMandatDelegation = 0;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADRPDP_DATE_VALIDATION_MANDAT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 8)]
        private string private_dDateValidationMandat = "";

        /// <summary>
        /// Pairs this record with BRIDATOTableAdresse_pdp. Both must be renamed together.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAdresse_pdp);
        }

        /// <summary>
        /// Shows only the ID, so records whose ID is still 0 all print the same.
        /// </summary>
        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        /// <summary>
        /// Every property below follows the same pattern: compare, store, then log the private
        /// field name.
        /// </summary>
        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                // Assigning the current value records nothing, so only real changes are tracked.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The history key is the private field name, not the property or the column.
                    // Renaming the field means updating this string.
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

        public int iOrigineErreur
        {
            get
            {
                return this.private_iOrigineErreur;
            }
            set
            {
                if (value != this.private_iOrigineErreur)
                {
                    this.private_iOrigineErreur = value;
                    this.AjouteHistoriqueModification("private_iOrigineErreur");
                }
            }
        }

        public string sCodeErrStatut
        {
            get
            {
                return this.private_sCodeErrStatut;
            }
            set
            {
                // String != is ordinal, and null differs from the empty default. Assigning null
                // here is therefore recorded as a change.
                if (value != this.private_sCodeErrStatut)
                {
                    this.private_sCodeErrStatut = value;
                    this.AjouteHistoriqueModification("private_sCodeErrStatut");
                }
            }
        }

        public string sGuidPic
        {
            get
            {
                return this.private_sGuidPic;
            }
            set
            {
                if (value != this.private_sGuidPic)
                {
                    this.private_sGuidPic = value;
                    this.AjouteHistoriqueModification("private_sGuidPic");
                }
            }
        }

        public string sMailleAdressage
        {
            get
            {
                return this.private_sMailleAdressage;
            }
            set
            {
                if (value != this.private_sMailleAdressage)
                {
                    this.private_sMailleAdressage = value;
                    this.AjouteHistoriqueModification("private_sMailleAdressage");
                }
            }
        }

        public int iTypeMailleAdressage
        {
            get
            {
                return this.private_iTypeMailleAdressage;
            }
            set
            {
                if (value != this.private_iTypeMailleAdressage)
                {
                    this.private_iTypeMailleAdressage = value;
                    this.AjouteHistoriqueModification("private_iTypeMailleAdressage");
                }
            }
        }

        public string dDateDebut
        {
            get
            {
                return this.private_dDateDebut;
            }
            set
            {
                // The text is compared as is, so the same date written in another format counts as
                // a change.
                if (value != this.private_dDateDebut)
                {
                    this.private_dDateDebut = value;
                    this.AjouteHistoriqueModification("private_dDateDebut");
                }
            }
        }

        public string dDateFin
        {
            get
            {
                return this.private_dDateFin;
            }
            set
            {
                if (value != this.private_dDateFin)
                {
                    this.private_dDateFin = value;
                    this.AjouteHistoriqueModification("private_dDateFin");
                }
            }
        }

        public string sVersionCgu
        {
            get
            {
                return this.private_sVersionCgu;
            }
            set
            {
                if (value != this.private_sVersionCgu)
                {
                    this.private_sVersionCgu = value;
                    this.AjouteHistoriqueModification("private_sVersionCgu");
                }
            }
        }

        public string sColCodeValidationCgu
        {
            get
            {
                return this.private_sColCodeValidationCgu;
            }
            set
            {
                if (value != this.private_sColCodeValidationCgu)
                {
                    this.private_sColCodeValidationCgu = value;
                    this.AjouteHistoriqueModification("private_sColCodeValidationCgu");
                }
            }
        }

        public int iMandatDelegation
        {
            get
            {
                return this.private_iMandatDelegation;
            }
            set
            {
                if (value != this.private_iMandatDelegation)
                {
                    this.private_iMandatDelegation = value;
                    this.AjouteHistoriqueModification("private_iMandatDelegation");
                }
            }
        }

        public string dDateValidationMandat
        {
            get
            {
                return this.private_dDateValidationMandat;
            }
            set
            {
                if (value != this.private_dDateValidationMandat)
                {
                    this.private_dDateValidationMandat = value;
                    this.AjouteHistoriqueModification("private_dDateValidationMandat");
                }
            }
        }
    }
}
