/*
 * Maps one row of the INT_IMMO table onto a record object that holds the settings of an
 * immobilisation import: a separator, a count of lines to skip, several short text codes, a date
 * format and boolean options. Each column is a private field tagged with
 * BRIDATOAttributRubriqueBdd, and each public property guards writes to that field. String setters
 * turn null into an empty string, clip the text to a fixed length and store it only when it
 * differs from the current value. Every stored change passes the private field's name to
 * AjouteHistoriqueModification from BRIDATOEnr, so a change is reported only when it goes through
 * a property and not straight to the field. BRIDATOTableInt_immo copies values between these
 * properties and the IntImmo entity in both directions.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// The table attribute binds this record class to INT_IMMO, and getTypeBRIDATOTable below
    /// points back to BRIDATOTableInt_immo, so the two classes form a pair.
    /// </summary>
    [BRIDATOAttributTableBdd("INT_IMMO", false, false)]
    public class BRIDATOEnrInt_immo : BRIDATOEnr
    {
        /// <summary>
        /// INT_CODE is the only column here flagged true in its attribute, and the table class
        /// looks up existing rows by this value; 0 is what a new instance holds and what the table
        /// class treats as "not saved yet".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.ChampNonNull)]
        private int private_iId = 0;

        /// <summary>
        /// The third attribute argument carries a text value for the column ("Import
        /// immobilisation" here), which is not the same as the empty field initializer a new
        /// instance starts with.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_LIB", false, "Import immobilisation")]
        private string private_sLib = "";

        [BRIDATOAttributRubriqueBdd("INT_SEP", false, "P")]
        private string private_sSep = "";

        [BRIDATOAttributRubriqueBdd("INT_SUPPR_EXIST", false, "false")]
        private bool private_bSupprExist = false;

        [BRIDATOAttributRubriqueBdd("INT_CALC_NUM", false, "false")]
        private bool private_bCalcNum = false;

        /// <summary>
        /// Plain integer column; the property below accepts any int, including negatives, with no
        /// range check.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_NB_LIG_IGNORE", false, "0")]
        private int private_iNbLigIgnore = 0;

        [BRIDATOAttributRubriqueBdd("INT_LIN", false, "L")]
        private string private_sLin = "";

        [BRIDATOAttributRubriqueBdd("INT_DEG", false, "D")]
        private string private_sDeg = "";

        [BRIDATOAttributRubriqueBdd("INT_UO", false, "M")]
        private string private_sUo = "";

        [BRIDATOAttributRubriqueBdd("INT_NA", false, "N")]
        private string private_sNa = "";

        [BRIDATOAttributRubriqueBdd("INT_DUREE", false, "A")]
        private string private_sDuree = "";

        [BRIDATOAttributRubriqueBdd("INT_RECALC_TX_DEG", false, "false")]
        private bool private_bRecalcTxDeg = false;

        [BRIDATOAttributRubriqueBdd("INT_MODIF_DATES_DEG", false, "false")]
        private bool private_bModifDatesDeg = false;

        [BRIDATOAttributRubriqueBdd("INT_FORMAT_DATES", false, "JJMMAAAA")]
        private string private_sFormatDates = "";

        /// <summary>
        /// Unlike the other optional columns, INT_CAR_IGNO takes ChampNonNull as its third
        /// argument, the same constant used on the INT_CODE column.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("INT_CAR_IGNO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ChampNonNull)]
        private string private_sCarIgno = "";

        public BRIDATOEnrInt_immo() : base()
        {
        }

        /// <summary>
        /// Lets the generic data layer find the table class that manages this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableInt_immo);
        }

        /// <summary>
        /// Returns the id as text, so a record that has never been given an id prints as "0".
        /// </summary>
        public override string ToString()
        {
            return private_iId.ToString();
        }

        
        /// <summary>
        /// The change is stored and logged only when the new id differs, so assigning the same id
        /// twice records nothing the second time.
        /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                if(value != private_iId)
                {
                    private_iId = value;
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        
        /// <summary>
        /// A null assignment is stored as an empty string. Text longer than 128 characters is
        /// clipped to its first 128; for example, a 200-character label keeps characters 0 to 127
        /// and the rest is lost without any error.
        /// </summary>
        public string sLib
        {
            get { return private_sLib; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sLib)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 128 )
                            value = value.Substring(0, 128);
                    }

                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        
        /// <summary>
        /// Keeps at most one character, so assigning ";;" stores ";". An empty string is accepted
        /// and stored as it is.
        /// </summary>
        public string sSep
        {
            get { return private_sSep; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sSep)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 1 )
                            value = value.Substring(0, 1);
                    }

                    private_sSep = value;
                    AjouteHistoriqueModification("private_sSep");
                }
            }
        }

        
        /// <summary>
        /// Boolean setters follow the same rule as the others: store and log only when the value
        /// really changes.
        /// </summary>
        public bool bSupprExist
        {
            get { return private_bSupprExist; }
            set
            {
                if(value != private_bSupprExist)
                {
                    private_bSupprExist = value;
                    AjouteHistoriqueModification("private_bSupprExist");
                }
            }
        }

        
        public bool bCalcNum
        {
            get { return private_bCalcNum; }
            set
            {
                if(value != private_bCalcNum)
                {
                    private_bCalcNum = value;
                    AjouteHistoriqueModification("private_bCalcNum");
                }
            }
        }

        
        /// <summary>
        /// Like iId, the number of lines is taken as given; a negative value is stored unchanged.
        /// </summary>
        public int iNbLigIgnore
        {
            get { return private_iNbLigIgnore; }
            set
            {
                if(value != private_iNbLigIgnore)
                {
                    private_iNbLigIgnore = value;
                    AjouteHistoriqueModification("private_iNbLigIgnore");
                }
            }
        }

        
        /// <summary>
        /// sLin, sDeg, sUo, sNa and sCarIgno share a 16-character limit; a 20-character code keeps
        /// only its first 16 characters.
        /// </summary>
        public string sLin
        {
            get { return private_sLin; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sLin)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 16 )
                            value = value.Substring(0, 16);
                    }

                    private_sLin = value;
                    AjouteHistoriqueModification("private_sLin");
                }
            }
        }

        
        public string sDeg
        {
            get { return private_sDeg; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sDeg)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 16 )
                            value = value.Substring(0, 16);
                    }

                    private_sDeg = value;
                    AjouteHistoriqueModification("private_sDeg");
                }
            }
        }

        
        public string sUo
        {
            get { return private_sUo; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sUo)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 16 )
                            value = value.Substring(0, 16);
                    }

                    private_sUo = value;
                    AjouteHistoriqueModification("private_sUo");
                }
            }
        }

        
        public string sNa
        {
            get { return private_sNa; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sNa)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 16 )
                            value = value.Substring(0, 16);
                    }

                    private_sNa = value;
                    AjouteHistoriqueModification("private_sNa");
                }
            }
        }

        
        /// <summary>
        /// Limited to a single character, like sSep; "AN" is stored as "A".
        /// </summary>
        public string sDuree
        {
            get { return private_sDuree; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sDuree)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 1 )
                            value = value.Substring(0, 1);
                    }

                    private_sDuree = value;
                    AjouteHistoriqueModification("private_sDuree");
                }
            }
        }

        
        public bool bRecalcTxDeg
        {
            get { return private_bRecalcTxDeg; }
            set
            {
                if(value != private_bRecalcTxDeg)
                {
                    private_bRecalcTxDeg = value;
                    AjouteHistoriqueModification("private_bRecalcTxDeg");
                }
            }
        }

        
        public bool bModifDatesDeg
        {
            get { return private_bModifDatesDeg; }
            set
            {
                if(value != private_bModifDatesDeg)
                {
                    private_bModifDatesDeg = value;
                    AjouteHistoriqueModification("private_bModifDatesDeg");
                }
            }
        }

        
        /// <summary>
        /// The limit is eight characters, the length of the "JJMMAAAA" text in the attribute; a
        /// value such as "JJ/MM/AAAA" is clipped to "JJ/MM/AA".
        /// </summary>
        public string sFormatDates
        {
            get { return private_sFormatDates; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sFormatDates)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 8 )
                            value = value.Substring(0, 8);
                    }

                    private_sFormatDates = value;
                    AjouteHistoriqueModification("private_sFormatDates");
                }
            }
        }

        
        public string sCarIgno
        {
            get { return private_sCarIgno; }
            set
            {
                if(value ==null)
                {
                    value = "";
                }

                if(value != private_sCarIgno)
                {

                    if (!String.IsNullOrEmpty(value))
                    {
                        if(value.Length > 16 )
                            value = value.Substring(0, 16);
                    }

                    private_sCarIgno = value;
                    AjouteHistoriqueModification("private_sCarIgno");
                }
            }
        }
        
    }
}
