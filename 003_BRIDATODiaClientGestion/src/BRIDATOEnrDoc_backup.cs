/*
 * Maps one row of the DOC_BACKUP table onto attributed private fields and exposes them through
 * properties. A setter records a history entry only when the value actually changes. The three
 * text setters turn null into "" and keep at most 100 characters. The deposit date is held as a
 * string and checked against the AAAAMMJJ format, and the setter throws when a non-empty value
 * fails that check. ToString and getTypeBRIDATOTable give the id and the paired table class.
 */
using BRIDATO.SQL;
using  System;


namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// L'indexe utilise cette table pour conserver ou sont stocké les documents liés à l'adresse.
    /// </summary>
    [BRIDATOAttributTableBdd("DOC_BACKUP", false)]
    public class BRIDATOEnrDoc_backup : BRIDATO.SQL.BRIDATOEnr
    {
        #region Champ de la base
            /// <summary>
            /// DOCBACK_ID is the only column here whose second attribute argument is true, and it
            /// is the value ToString prints.
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOCBACK_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 515, 0)]
            private Int64 private_idId = (Int64) 0 ;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 515, 0)]
            private Int64 private_idAdr = (Int64)0;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false,515,100)]
            private string private_sAdrCode = "";

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOCBACK_NOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 515, 100)]
            private string private_sNom = "";

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOCBACK_DEPOSITAIRE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false,515,100)]
            private string private_sDepositaire = "";
            
            /// <summary>
            /// Unlike the other columns, the third argument here is a literal string rather than an
            /// ACDSQLConst constant. The field has no initializer, so in memory it starts at
            /// DateTime.MinValue.
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOCBACK_TIMESTP", false, "2038-01-18 03:14:07" ,true,false, 515,0)]
            private System.DateTime  private_timestpTimestp;

            /// <summary>
            /// ID d'un tepot si le doc vient de la. 
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("TIDEPOT_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 515, 0)]
            private Int64 private_idTepot = (Int64)0;

            /// <summary>
            /// The date is kept as a string, not a DateTime. Its attribute length is
            /// BRIDATODate.c_iMaxLenAAAAMMJJ, and the setter checks the AAAAMMJJ format.
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DATE_DEPOT", false,BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT,true,false,600,BRIDATO.Util.BRIDATODate.c_iMaxLenAAAAMMJJ)]
            private string private_dDateDepot = "";


         #endregion

        /// <summary>
        /// Leaves every field at its initializer: ids at 0, the three text fields and the deposit
        /// date at "", and the timestamp at DateTime.MinValue.
        /// </summary>
        public BRIDATOEnrDoc_backup()
        {
        }
        /// <summary>
        /// Binds the record to BRIDATOTableDoc_backup, so the record and its table class must stay
        /// paired.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATO.DiaClient.Gestion.BRIDATOTableDoc_backup);
        }
        public override string ToString()
        {
            // Prints only the DOCBACK_ID value, for example "0" before an id is assigned.
            return private_idId.ToString();
        }
    

  
        public Int64 idId
        {
            get
            {
                return private_idId  ;
            }
            set
            {
                // Assigning the stored value is ignored, so the history gets entries only for real
                // changes. The name passed is the private field's name, not the property or column
                // name.
                if (value!=private_idId)
                {
                    private_idId = value ;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }
        public Int64 idAdr
        {
            get
            {
                return private_idAdr  ;
            }
            set
            {
                if (value!=private_idAdr)
                {
                    private_idAdr = value ;
                    this.AjouteHistoriqueModification("private_idAdr");
                }
            }
        }
        public string sAdrCode
        {
            get
            {
                return private_sAdrCode  ;
            }
            set
            {
                // Null becomes "". Then any value over 100 characters keeps its first 100, so a
                // 140-character code is stored as 100 characters.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison uses the value before truncation. A long value whose first 100
                // characters match the stored text still adds a history entry while leaving the
                // field unchanged.
                if ((value!=private_sAdrCode) )
                {
                    if ( !string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sAdrCode = value ;
                    this.AjouteHistoriqueModification("private_sAdrCode");
                }
            }
        }
        public string sNom
        {
            get
            {
                return private_sNom  ;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value!=private_sNom) )
                {
                    if ( !string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sNom = value ;
                    this.AjouteHistoriqueModification("private_sNom");
                }
            }
        }
        public string sDepositaire
        {
            get
            {
                return private_sDepositaire  ;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value!=private_sDepositaire) )
                {
                    if ( !string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sDepositaire = value ;
                    this.AjouteHistoriqueModification("private_sDepositaire");
                }
            }
        }
        public System.DateTime timestpTimestp
        {
            get
            {
                return private_timestpTimestp  ;
            }
            set
            {
                // Compared exactly, so a value that differs only in ticks counts as a change and
                // is recorded.
                if (value!=private_timestpTimestp)
                {
                    private_timestpTimestp = value ;
                    this.AjouteHistoriqueModification("private_timestpTimestp");
                }
            }
        }
        /// <summary>
        /// ID d'un tepot si le doc vient de la. 
        /// </summary>
        public Int64 idTepot
        {
            get
            {
                return private_idTepot;
            }
            set
            {
                if (value != private_idTepot)
                {
                    private_idTepot = value;
                    this.AjouteHistoriqueModification("private_idTepot");
                }
            }
        }
        public string dDateDepot
        {
            get
            {
                return private_dDateDepot  ;
            }
            set
            {
                // Both null and "" become "" and skip validation, so assigning an empty value
                // clears the date without throwing.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // A value equal to the stored one returns before validation, so re-assigning the
                // current date never throws.
                if ((value!=private_dDateDepot) )
                {
                    // A non-empty value must pass BRIDATODate.DateValide with the AAAAMMJJ format.
                    // Otherwise the exception is thrown before the field or the history is
                    // touched, so the record keeps its previous date.
                    if(!string.IsNullOrEmpty(value) && !BRIDATO.Util.BRIDATODate.DateValide(value,BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ))
                    {
                        throw new  BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Date de dépot du document) ");
                    }
                    private_dDateDepot = value ;
                    this.AjouteHistoriqueModification("private_dDateDepot");
                }
            }
        }
    }
}
