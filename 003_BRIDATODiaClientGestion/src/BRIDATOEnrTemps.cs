/*
 * Maps one row of the TEMPS table onto a change-tracked record. Each column or foreign key is a
 * private field with a database attribute, exposed through a property. Each setter writes only
 * when the value differs, then reports the private field name to AjouteHistoriqueModification.
 * String setters first turn null into "", then either cut the value to the column length or, for
 * the date and the two hours, check the format and throw before storing. Foreign-key fields hold
 * whole related records rather than raw ids.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Each setter passes its private field name as a string literal that the compiler does not
    /// check, so a renamed field keeps the old string unless the literal is edited too.
    /// </summary>
    [BRIDATOAttributTableBdd("TEMPS", false)]
    public class BRIDATOEnrTemps : BRIDATOEnr
    {
        #region Constructeurs

        /// <summary>
        /// Fields start at their initializers or type defaults: strings at "", numbers at zero,
        /// booleans false, record links null and the timestamp at DateTime.MinValue.
        /// </summary>
        public BRIDATOEnrTemps() : base()
        {
        }
        #endregion
        #region Méthodes GET

        /// <summary>
        /// Gives the table class for this record type, the counterpart of a table's
        /// getTypeEnregistrement override as seen in the table classes elsewhere here.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTemps);
        }
        #endregion
        #region Méthodes SET
        /// <summary>
        /// Shows the record by its TEMPS_ID value alone, so any record whose id is still 0 prints
        /// "0".
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        #endregion
        #region Getters et Setters

        /// <summary>
        /// TEMPS_ID is the only column in this class whose second attribute argument is true, as
        /// with the code columns of the other records here.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Int64 private_idId;
        /// <summary>
        /// Numeric and boolean setters store any value; only an unchanged value is skipped, so
        /// assigning 5 twice records a single modification.
        /// </summary>
        public Int64 idId
        {
            get { return private_idId; }
            set
            {
                if ((value != this.private_idId))
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        /// <summary>
        /// The address link joins TEMPS.ADR_ID to ADRESSE.ADR_ID; the property holds the linked
        /// address record itself.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("adresses", "TEMPS.ADR_ID", "ADRESSE.ADR_ID", 0, 7)]
        private BRIDATOEnrAdresse private_oAdresse;
        /// <summary>
        /// Reassigning the same instance is ignored; null clears the link and is recorded like any
        /// other change.
        /// </summary>
        public BRIDATOEnrAdresse oAdresse
        {
            get { return private_oAdresse; }
            set
            {
                if ((value != this.private_oAdresse))
                {
                    private_oAdresse = value;
                    AjouteHistoriqueModification("private_oAdresse");
                }
            }
        }

        /// <summary>
        /// The collaborator link joins on TEMPS.COL_CODE to COLLAB.COL_CODE, a code rather than a
        /// numeric id.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("collabs", "TEMPS.COL_CODE", "COLLAB.COL_CODE", 0, 1)]
        private BRIDATOEnrCollab private_oCollab;
        public BRIDATOEnrCollab oCollab
        {
            get { return private_oCollab; }
            set
            {
                if ((value != this.private_oCollab))
                {
                    private_oCollab = value;
                    AjouteHistoriqueModification("private_oCollab");
                }
            }
        }

        /// <summary>
        /// The date of the time line is kept as a string, not a DateTime.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 8)]
        private String private_dDate = "";
        /// <summary>
        /// Null becomes "", an unchanged value does nothing, "" is stored without checking, and any
        /// other value must pass BRIDATODate.DateValide with JJMMAAAA. A rejected date throws
        /// BRIDATOEnrExceptionDateInvalide before assignment, so the previous date and the history
        /// are left as they were.
        /// </summary>
        public String dDate
        {
            get { return private_dDate; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // Null has already become "", so setting null on an empty date counts as no change
                // and records nothing.
                if ((value != this.private_dDate))
                {
                    if ((!(String.IsNullOrEmpty(value))))
                    {
                        if ((!(BRIDATODate.DateValide(value, BRIDATODate.Format.JJMMAAAA))))
                        {
                            throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de la ligne de temps) ");
                        }
                    }
                    private_dDate = value;
                    AjouteHistoriqueModification("private_dDate");
                }
            }
        }

        /// <summary>
        /// EXO_CODE, cut to at most 10 characters by the setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("EXO_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 10)]
        private String private_sExoCode = "";
        public String sExoCode
        {
            get { return private_sExoCode; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison uses the input before truncation: with "ABCDEFGHIJ" stored,
                // assigning "ABCDEFGHIJKL" differs, is cut back to "ABCDEFGHIJ", and a
                // modification is still recorded; every truncating setter follows the same order.
                if ((value != this.private_sExoCode))
                {
                    if ((!(String.IsNullOrEmpty(value))))
                    {
                        if ((value.Length > 10))
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sExoCode = value;
                    AjouteHistoriqueModification("private_sExoCode");
                }
            }
        }

        /// <summary>
        /// The service link joins TEMPS.PREST_CODE to PRESTATION.PREST_CODE.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("prestations", "TEMPS.PREST_CODE", "PRESTATION.PREST_CODE", 0, 1)]
        private BRIDATOEnrPrestation private_oPrestation;
        public BRIDATOEnrPrestation oPrestation
        {
            get { return private_oPrestation; }
            set
            {
                if ((value != this.private_oPrestation))
                {
                    private_oPrestation = value;
                    AjouteHistoriqueModification("private_oPrestation");
                }
            }
        }

        /// <summary>
        /// TEMPS_MEMO text, cut at 65,536 characters in the setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_MEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 65536)]
        private String private_s = "";
        public String s
        {
            get { return private_s; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value != this.private_s))
                {
                    if ((!(String.IsNullOrEmpty(value))))
                    {
                        if ((value.Length > 65536))
                        {
                            value = value.Substring(0, 65536);
                        }
                    }
                    private_s = value;
                    AjouteHistoriqueModification("private_s");
                }
            }
        }

        /// <summary>
        /// TEMPS_M_QTE, a Decimal quantity.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_M_QTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 4, 0)]
        private Decimal private_rQte;
        public Decimal rQte
        {
            get { return private_rQte; }
            set
            {
                if ((value != this.private_rQte))
                {
                    private_rQte = value;
                    AjouteHistoriqueModification("private_rQte");
                }
            }
        }

        /// <summary>
        /// TEMPS_DUREE is stored as a Double, while the amount columns are Decimal.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_DUREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 7, 0)]
        private Double private_r;
        /// <summary>
        /// NaN never equals itself, so assigning NaN records a modification each time, even when
        /// NaN is already stored.
        /// </summary>
        public Double r
        {
            get { return private_r; }
            set
            {
                if ((value != this.private_r))
                {
                    private_r = value;
                    AjouteHistoriqueModification("private_r");
                }
            }
        }

        /// <summary>
        /// MISS_ID here and MISS_CODE below are plain columns rather than a linked record, and this
        /// class does not tie one to the other.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MISS_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Int64 private_idMiss;
        public Int64 idMiss
        {
            get { return private_idMiss; }
            set
            {
                if ((value != this.private_idMiss))
                {
                    private_idMiss = value;
                    AjouteHistoriqueModification("private_idMiss");
                }
            }
        }

        /// <summary>
        /// MISS_CODE, cut to 10 characters like EXO_CODE.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("MISS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 10)]
        private String private_sMissCode = "";
        public String sMissCode
        {
            get { return private_sMissCode; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value != this.private_sMissCode))
                {
                    if ((!(String.IsNullOrEmpty(value))))
                    {
                        if ((value.Length > 10))
                        {
                            value = value.Substring(0, 10);
                        }
                    }
                    private_sMissCode = value;
                    AjouteHistoriqueModification("private_sMissCode");
                }
            }
        }

        /// <summary>
        /// TEMPS_M_PVU, TEMPS_M_PV, TEMPS_M_PR, TEMPS_M_PVC and TEMPS_M_FACTURE are independent
        /// Decimal columns; no setter here derives one from another, so callers keep them coherent.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_M_PVU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Decimal private_rPvu;
        public Decimal rPvu
        {
            get { return private_rPvu; }
            set
            {
                if ((value != this.private_rPvu))
                {
                    private_rPvu = value;
                    AjouteHistoriqueModification("private_rPvu");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("TEMPS_M_PV", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Decimal private_rPv;
        public Decimal rPv
        {
            get { return private_rPv; }
            set
            {
                if ((value != this.private_rPv))
                {
                    private_rPv = value;
                    AjouteHistoriqueModification("private_rPv");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("TEMPS_M_PR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Decimal private_rPr;
        public Decimal rPr
        {
            get { return private_rPr; }
            set
            {
                if ((value != this.private_rPr))
                {
                    private_rPr = value;
                    AjouteHistoriqueModification("private_rPr");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("TEMPS_M_PVC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Decimal private_rPvc;
        public Decimal rPvc
        {
            get { return private_rPvc; }
            set
            {
                if ((value != this.private_rPvc))
                {
                    private_rPvc = value;
                    AjouteHistoriqueModification("private_rPvc");
                }
            }
        }

        /// <summary>
        /// LFACT_ID is held as a raw Int64 and stays 0 until set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LFACT_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Int64 private_idLfact;
        public Int64 idLfact
        {
            get { return private_idLfact; }
            set
            {
                if ((value != this.private_idLfact))
                {
                    private_idLfact = value;
                    AjouteHistoriqueModification("private_idLfact");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("TEMPS_M_FACTURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Decimal private_rFacture;
        public Decimal rFacture
        {
            get { return private_rFacture; }
            set
            {
                if ((value != this.private_rFacture))
                {
                    private_rFacture = value;
                    AjouteHistoriqueModification("private_rFacture");
                }
            }
        }

        /// <summary>
        /// The start hour is a string checked with BRIDATOHeure against the HHMM format.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_HEURE_DEBUT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 4)]
        private String private_hHeureDebut = "";
        /// <summary>
        /// Same order as dDate: null becomes "", an unchanged value is skipped and "" clears. A
        /// failed HeureValide check throws BRIDATOEnrExceptionHeureInvalide and leaves the field
        /// untouched. Start and end are checked separately, and nothing here compares them.
        /// </summary>
        public String hHeureDebut
        {
            get { return private_hHeureDebut; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value != this.private_hHeureDebut))
                {
                    if ((!(String.IsNullOrEmpty(value))))
                    {
                        if ((!(BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))))
                        {
                            throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure de début) ");
                        }
                    }
                    private_hHeureDebut = value;
                    AjouteHistoriqueModification("private_hHeureDebut");
                }
            }
        }

        /// <summary>
        /// The end hour is checked like the start hour, with its own exception message.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_HEURE_FIN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 4)]
        private String private_hHeureFin = "";
        public String hHeureFin
        {
            get { return private_hHeureFin; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value != this.private_hHeureFin))
                {
                    if ((!(String.IsNullOrEmpty(value))))
                    {
                        if ((!(BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM))))
                        {
                            throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure de fin) ");
                        }
                    }
                    private_hHeureFin = value;
                    AjouteHistoriqueModification("private_hHeureFin");
                }
            }
        }

        /// <summary>
        /// TEMPS_I_ETAT, an Int32 state column stored as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_I_ETAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 46, 0)]
        private Int32 private_iEtat;
        public Int32 iEtat
        {
            get { return private_iEtat; }
            set
            {
                if ((value != this.private_iEtat))
                {
                    private_iEtat = value;
                    AjouteHistoriqueModification("private_iEtat");
                }
            }
        }

        /// <summary>
        /// TEMPS_I_TYPE, an Int32 column stored as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 7, 0)]
        private Int32 private_iType;
        public Int32 iType
        {
            get { return private_iType; }
            set
            {
                if ((value != this.private_iType))
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        /// <summary>
        /// ADR_ID_STRAITANT stores an address id as a number, unlike oAdresse, which holds a
        /// record.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ADR_ID_STRAITANT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 40, 0)]
        private Int64 private_idAdrStraitant;
        public Int64 idAdrStraitant
        {
            get { return private_idAdrStraitant; }
            set
            {
                if ((value != this.private_idAdrStraitant))
                {
                    private_idAdrStraitant = value;
                    AjouteHistoriqueModification("private_idAdrStraitant");
                }
            }
        }

        /// <summary>
        /// TEMPS_I_ETATBROU here, and LBROU_ID and BROU_ID below, are raw numbers with no linked
        /// record.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_I_ETATBROU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 3, 0)]
        private Int32 private_iEtatbrou;
        public Int32 iEtatbrou
        {
            get { return private_iEtatbrou; }
            set
            {
                if ((value != this.private_iEtatbrou))
                {
                    private_iEtatbrou = value;
                    AjouteHistoriqueModification("private_iEtatbrou");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("LBROU_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 3, 0)]
        private Int64 private_idLbrou;
        public Int64 idLbrou
        {
            get { return private_idLbrou; }
            set
            {
                if ((value != this.private_idLbrou))
                {
                    private_idLbrou = value;
                    AjouteHistoriqueModification("private_idLbrou");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("BROU_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 3, 0)]
        private Int64 private_idBrou;
        public Int64 idBrou
        {
            get { return private_idBrou; }
            set
            {
                if ((value != this.private_idBrou))
                {
                    private_idBrou = value;
                    AjouteHistoriqueModification("private_idBrou");
                }
            }
        }

        /// <summary>
        /// A boolean setter records a change only when the flag actually flips.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_B_FORCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private Boolean private_bForce;
        public Boolean bForce
        {
            get { return private_bForce; }
            set
            {
                if ((value != this.private_bForce))
                {
                    private_bForce = value;
                    AjouteHistoriqueModification("private_bForce");
                }
            }
        }

        /// <summary>
        /// The link joins TEMPS.LCHARGE_ID to LCHARGE.LCHARGE_ID.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("lcharges", "TEMPS.LCHARGE_ID", "LCHARGE.LCHARGE_ID", 0, 10)]
        private BRIDATOEnrLcharge private_oLcharge;
        public BRIDATOEnrLcharge oLcharge
        {
            get { return private_oLcharge; }
            set
            {
                if ((value != this.private_oLcharge))
                {
                    private_oLcharge = value;
                    AjouteHistoriqueModification("private_oLcharge");
                }
            }
        }

        /// <summary>
        /// TEMPS_B_VALIDE, a flag with no further checks in the setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_B_VALIDE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 180, 0)]
        private Boolean private_bValide;
        public Boolean bValide
        {
            get { return private_bValide; }
            set
            {
                if ((value != this.private_bValide))
                {
                    private_bValide = value;
                    AjouteHistoriqueModification("private_bValide");
                }
            }
        }

        /// <summary>
        /// TEMPS_M_TVA; its TEMPS_B_TVA_FORCE flag below is a separate column that this class does
        /// not link to the amount.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_M_TVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 270, 0)]
        private Decimal private_rTva;
        public Decimal rTva
        {
            get { return private_rTva; }
            set
            {
                if ((value != this.private_rTva))
                {
                    private_rTva = value;
                    AjouteHistoriqueModification("private_rTva");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("TEMPS_B_TVA_FORCE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 270, 0)]
        private Boolean private_bTvaForce;
        public Boolean bTvaForce
        {
            get { return private_bTvaForce; }
            set
            {
                if ((value != this.private_bTvaForce))
                {
                    private_bTvaForce = value;
                    AjouteHistoriqueModification("private_bTvaForce");
                }
            }
        }

        [BRIDATOAttributRubriqueBdd("TEMPS_B_TRANSFERT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 270, 0)]
        private Boolean private_bTransfert;
        public Boolean bTransfert
        {
            get { return private_bTransfert; }
            set
            {
                if ((value != this.private_bTransfert))
                {
                    private_bTransfert = value;
                    AjouteHistoriqueModification("private_bTransfert");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so a value with the same ticks but a different
        /// Kind counts as unchanged and is not recorded.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_TIMESTP_PSYNC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 400, 0)]
        private DateTime private_timestpPsync;
        public DateTime timestpPsync
        {
            get { return private_timestpPsync; }
            set
            {
                if ((value != this.private_timestpPsync))
                {
                    private_timestpPsync = value;
                    AjouteHistoriqueModification("private_timestpPsync");
                }
            }
        }

        /// <summary>
        /// TEMPS_VILLE, cut to at most 50 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TEMPS_VILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 555, 50)]
        private String private_sVille = "";
        public String sVille
        {
            get { return private_sVille; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value != this.private_sVille))
                {
                    if ((!(String.IsNullOrEmpty(value))))
                    {
                        if ((value.Length > 50))
                        {
                            value = value.Substring(0, 50);
                        }
                    }
                    private_sVille = value;
                    AjouteHistoriqueModification("private_sVille");
                }
            }
        }

        #endregion
    }
}
