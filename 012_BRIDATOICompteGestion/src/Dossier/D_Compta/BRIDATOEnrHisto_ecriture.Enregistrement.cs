/*
 * Maps one row of the HISTO_ECRITURE table to an object: each private field carries an attribute
 * naming its column, and each public property wraps one of those fields. A setter acts only when
 * the new value differs from the stored one. It then stores the value and passes the backing
 * field's name to the inherited AjouteHistoriqueModification. String setters turn null into "".
 * Every string setter except sNote's also cuts values to the length given as the last attribute
 * argument of its field (1, 4, 32, 10 or 255). getTypeBRIDATOTable pairs this record type with
 * BRIDATOTableHisto_ecriture, and ToString gives the HE_CODE key as text.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    // Tables :
    //
    //  [1] - HISTO_ECRITURE
    [BRIDATO.SQL.BRIDATOAttributTableBdd("HISTO_ECRITURE", false, false)]
    public class BRIDATOEnrHisto_ecriture : BRIDATO.SQL.BRIDATOEnr
    {

        #region Variables

        //  Variables  : 
        //
        // [1] - Variables alimentées par la base de données : 
        //
        //      > HE_CODE : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 0)]
        private System.Int32 private_iId = 0;

        //      > HE_ANNEE : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_ANNEE", false, "0", true, false, 1, 0)]
        private System.Int16 private_iAnnee ;

        //      > HE_MOIS : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_MOIS", false, "0", true, false, 1, 0)]
        private System.Byte private_iMois;

        //      > HE_MON : 
        
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_MON", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 1)]
        private String private_sMon = "";

        //      > JNL_CODE : 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 4)]
        private System.String private_sJnlCode = ""; 

        //      > HE_REF : 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_REF", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 32)]
        private System.String private_sRef = "";
        
        //      > HE_GED : 
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_GED", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 32)]
        private System.String private_sGed = "";
        
        //      > HE_DATE_SAI : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_DATE_SAI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 8)]
        private System.DateTime private_dDateSai;

        //      > HE_COL_SAI : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_COL_SAI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 10)]
        private System.String private_sColSai = "";

        //      > HE_DATE_VAL : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_DATE_VAL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 8)]
        private System.DateTime private_dDateVal;

        //      > HE_COL_VAL : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_COL_VAL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 10)]
        private System.String private_sColVal = "";

        //      > HE_URL : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_URL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 255)]
        private System.String private_sUrl = "";

        //      > HE_NOTE : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_NOTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 0)]
        private System.String private_sNote = "";



        //      > HE_EXT : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_EXT", false, "false", true, false, 1, 0)]
        private System.Boolean private_bExt;

        //      > HE_NUM_FEC : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_NUM_FEC", false, "0", true, false, 1, 0)]
        private System.Int32 private_iNumFec ;



        //      > HE_STATUT : 

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_STATUT", false, "0", true, false, 1, 0)]
        private System.Int32 private_iStatut ;
  

        /// <summary>
        /// Like HE_MON, this column holds one character: the last attribute argument is 1, and the
        /// sVerifPaniere setter keeps only the first character of any longer value.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_VERIF_PANIERE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 1)]
        private System.String private_sVerifPaniere = "";

        /// <summary>
        /// One-character column as well, with the same length argument and the same cutting rule in
        /// the sVerif setter.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HE_VERIF", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NotNull, true, false, 1, 1)]
        private System.String private_sVerif = "";

        #endregion

        #region Constructeur


        /// <summary>
        /// Only calls the base constructor. The field initializers leave iId at 0 and the string
        /// fields at "", while the two dates stay at DateTime.MinValue and the other numbers and
        /// bExt keep their type defaults.
        /// </summary>
        public BRIDATOEnrHisto_ecriture()
            : base()
        {

        }


        #endregion

        #region Public

        /// <summary>
        ///  Retourne le type de la table historique associée à cet enregistrement
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            // Returns a Type value rather than an instance, so no table object is created here; it
            // names the table class that goes with records of HISTO_ECRITURE.
            return typeof(BRIDATOTableHisto_ecriture);
        }

        /// <summary>
        ///  Méthode ToString: retourne une chaine comportant la valeur de la clé de l'enregistrement
        /// </summary>
        public override string ToString()
        {
            // Only the key is shown, so two records with the same HE_CODE print alike: a record
            // with iId 42 gives "42", whatever its other fields hold.
            return private_iId.ToString();
        }

        #endregion

        #region Encapsulation



       
       

        /// <summary>
        /// Key column HE_CODE. As in every setter below, assigning the value already held does
        /// nothing and records nothing. Otherwise the field is written first, and then the backing
        /// field's name, not the column or property name, is passed to
        /// AjouteHistoriqueModification.
        /// </summary>
        public Int32 iId
        {
            get
            {
                return private_iId;
            }
            set
            {
                if (value != this.private_iId )
                {
                    this.private_iId = value;
                    this.AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// No range check: any Int16 is kept, including 0 or negative values.
        /// </summary>
        public Int16 iAnnee
        {
            get
            {
                return private_iAnnee;
            }
            set
            {
                if (value != this.private_iAnnee )
                {
                    this.private_iAnnee = value;
                    this.AjouteHistoriqueModification("private_iAnnee");
                }
            }
        }

        /// <summary>
        /// Any Byte value from 0 to 255 is accepted; nothing here narrows that range.
        /// </summary>
        public Byte iMois
        {
            get
            {
                return private_iMois;
            }
            set
            {
                if (value != this.private_iMois )
                {
                    this.private_iMois = value;
                    this.AjouteHistoriqueModification("private_iMois");
                }
            }
        }


        /// <summary>
        /// One-character column. Null and "" both become "" before the comparison, so assigning
        /// null to a record holding "" records nothing.
        /// </summary>
        public String sMon
        {
            get
            {
                return this.private_sMon;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                // The comparison uses the value before it is cut. With "X" stored, assigning "XY"
                // fails the equality test, is cut back to "X", is stored again and still records a
                // change.
                if (value != this.private_sMon )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 1)
                        value = value.Substring(0, 1);
                    this.private_sMon = value;
                    this.AjouteHistoriqueModification("private_sMon");
                }
            }
        }

        /// <summary>
        /// Cut to 4 characters, matching the last attribute argument of JNL_CODE: "ABCDEF" is
        /// stored as "ABCD".
        /// </summary>
        public String sJnlCode
        {
            get
            {
                return this.private_sJnlCode;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sJnlCode )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 4)
                        value = value.Substring(0, 4);
                    this.private_sJnlCode = value;
                    this.AjouteHistoriqueModification("private_sJnlCode");
                }
            }
        }

        /// <summary>
        /// Cut to 32 characters, matching HE_REF's attribute; a 40-character value keeps its first
        /// 32.
        /// </summary>
        public String sRef
        {
            get
            {
                return this.private_sRef;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sRef )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 32)
                        value = value.Substring(0, 32);
                    this.private_sRef = value;
                    this.AjouteHistoriqueModification("private_sRef");
                }
            }
        }

        /// <summary>
        /// Same 32-character limit and null handling as sRef, for HE_GED.
        /// </summary>
        public String sGed
        {
            get
            {
                return this.private_sGed;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sGed )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 32)
                        value = value.Substring(0, 32);
                    this.private_sGed = value;
                    this.AjouteHistoriqueModification("private_sGed");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so a value that differs from the stored one only
        /// in Kind counts as unchanged and is not stored.
        /// </summary>
        public DateTime dDateSai
        {
            get
            {
                return private_dDateSai;
            }
            set
            {
                if (value != this.private_dDateSai )
                {
                    this.private_dDateSai = value;
                    this.AjouteHistoriqueModification("private_dDateSai");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters, the length given for HE_COL_SAI.
        /// </summary>
        public String sColSai
        {
            get
            {
                return this.private_sColSai;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sColSai )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 10)
                        value = value.Substring(0, 10);
                    this.private_sColSai = value;
                    this.AjouteHistoriqueModification("private_sColSai");
                }
            }
        }

        /// <summary>
        /// Same tick-based comparison as dDateSai, so only a different instant is stored and
        /// recorded.
        /// </summary>
        public DateTime dDateVal
        {
            get
            {
                return private_dDateVal;
            }
            set
            {
                if (value != this.private_dDateVal )
                {
                    this.private_dDateVal = value;
                    this.AjouteHistoriqueModification("private_dDateVal");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters, the length given for HE_COL_VAL.
        /// </summary>
        public String sColVal
        {
            get
            {
                return this.private_sColVal;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sColVal )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 10)
                        value = value.Substring(0, 10);
                    this.private_sColVal = value;
                    this.AjouteHistoriqueModification("private_sColVal");
                }
            }
        }

        /// <summary>
        /// Longest limit in this record: a 300-character value keeps its first 255 characters,
        /// matching the attribute of HE_URL.
        /// </summary>
        public String sUrl
        {
            get
            {
                return this.private_sUrl;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sUrl )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 255)
                        value = value.Substring(0, 255);
                    this.private_sUrl = value;
                    this.AjouteHistoriqueModification("private_sUrl");
                }
            }
        }

        /// <summary>
        /// Null becomes "" as in the other string setters; otherwise the stored value keeps its
        /// full length, and the attribute of HE_NOTE gives 0 as its length.
        /// </summary>
        public String sNote
        {
            get
            {
                return this.private_sNote;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sNote )
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > int.MaxValue)
                        value = value.Substring(0, 2147483646);
                    this.private_sNote = value;
                    this.AjouteHistoriqueModification("private_sNote");
                }
            }
        }

        
        /// <summary>
        /// The attribute gives "false" as this column's default, which is also the field's initial
        /// value.
        /// </summary>
        public Boolean bExt
        {
            get
            {
                return private_bExt;
            }
            set
            {
                if (value != this.private_bExt )
                {
                    this.private_bExt = value;
                    this.AjouteHistoriqueModification("private_bExt");
                }
            }
        }



        /// <summary>
        /// The attribute gives "0" as the default; the setter accepts any Int32 without a range
        /// check.
        /// </summary>
        public Int32 iNumFec
        {
            get
            {
                return private_iNumFec;
            }
            set
            {
                if (value != this.private_iNumFec )
                {
                    this.private_iNumFec = value;
                    this.AjouteHistoriqueModification("private_iNumFec");
                }
            }
        }



        /// <summary>
        /// Same pattern as iNumFec: default "0" in the attribute and no check on the value.
        /// </summary>
        public Int32 iStatut
        {
            get
            {
                return private_iStatut;
            }
            set
            {
                if (value != this.private_iStatut )
                {
                    this.private_iStatut = value;
                    this.AjouteHistoriqueModification("private_iStatut");
                }
            }
        }

        /// <summary>
        /// Same one-character rule as sMon, including the comparison made before the value is cut.
        /// </summary>
        public String sVerifPaniere
        {
            get
            {
                return this.private_sVerifPaniere;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sVerifPaniere)
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 1)
                        value = value.Substring(0, 1);
                    this.private_sVerifPaniere = value;
                    this.AjouteHistoriqueModification("private_sVerifPaniere");
                }
            }
        }

        /// <summary>
        /// Same one-character rule as sMon and sVerifPaniere, and the field name passed on is
        /// "private_sVerif".
        /// </summary>
        public String sVerif
        {
            get
            {
                return this.private_sVerif;
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sVerif)
                {
                    if (!(String.IsNullOrEmpty(value)) && value.Length > 1)
                        value = value.Substring(0, 1);
                    this.private_sVerif = value;
                    this.AjouteHistoriqueModification("private_sVerif");
                }
            }
        }

        #endregion

    }
}
