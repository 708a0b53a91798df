/*
 * Maps one row of the DOC_ARBO_ADR table onto private fields, each tagged with a column attribute,
 * and exposes each field through a property. A setter writes the field and calls
 * AjouteHistoriqueModification only when the new value differs from the stored one. String setters
 * turn null into "" and keep at most 100 characters. The document link is held as a
 * BRIDATOEnrDocument object described by a foreign-key attribute, not as an Int64 id.
 * getTypeBRIDATOTable ties the record to BRIDATOTableDoc_arbo_adr.
 */
using BRIDATO.SQL;
using System;


namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("DOC_ARBO_ADR", true)]
    public class BRIDATOEnrDoc_arbo_adr : BRIDATO.SQL.BRIDATOEnr
    {
        #region Champ de la base
            /// <summary>
            /// DAA_ID is the only column in this class whose second attribute argument is true, and
            /// ToString prints its value, which is 0 until it is set.
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 1,0)] 
            private Int64 private_idId = (Int64) 0 ;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 1,0)] 
            private Int64 private_idAdr = (Int64)0 ;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ARBOGED_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 1, 0)]
            private Int64 private_idArboged = (Int64)0;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("EXO_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 1, 100)]
            private string private_sExoCode = "";

            /// <summary>
            /// Unlike the other columns, this link is an object rather than an Int64 id. The
            /// attribute pairs DOC_ARBO_ADR.DOC_ID with DOCUMENT.DOC_ID, and the field stays null
            /// until a document is assigned.
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("documents","DOC_ARBO_ADR.DOC_ID","DOCUMENT.DOC_ID",0,1)]
            private BRIDATO.DiaClient.Gestion.BRIDATOEnrDocument private_oDocument;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DOCBLOB_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 1,0)] 
            private Int64 private_idDocblob = (Int64)0 ;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COR_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 9,0)] 
            private Int64 private_idCor = (Int64) 0;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID_ORIGINE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 13,0)] 
            private Int64 private_idAdrOrigine = (Int64) 0;
            
            /// <summary>
            /// Timestamp de synchronisation
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_TIMESTP_PSYNC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT_DEFAUT_TIMESTP ,true,false,300,0)]
            private System.DateTime  private_timestpPsync;

            /// <summary>
            /// DAA_CONTROLE and DAA_CONTROLE_LOCALISATION take the same attribute arguments. Both
            /// setters below cut at 100 characters, the same 100 that appears as the last argument.
            /// </summary>
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_CONTROLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT,true,false,300,100)]
            private string private_sControle = "";

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_CONTROLE_LOCALISATION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT,true,false,300,100)]
            private string private_sControleLocalisation = "";
            
            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_ID_VERSIONNING", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 301, 0)]
            private Int64 private_idVersionning = (Int64)0;

            [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("DAA_B_VERSIONNING", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.UTILISE_PAR_CLIENT, true, false, 302,0)]
            private bool private_bVersionning = false;
         #endregion
         /// <summary>
         /// These three public fields sit outside the mapped region and carry no column attribute.
         /// Writing them calls no setter, so no history entry is made.
         /// </summary>
         public bool bSelection = false;
         /// <summary>
         /// Starts null rather than as an empty array, so callers must test for null before
         /// iterating.
         /// </summary>
         public BRIDATOEnrDoc_crit[] criteres = null;
         /// <summary>
         /// Separate from idArboged: assigning this object leaves the ARBOGED_ID value unchanged,
         /// and no code here keeps the two in step.
         /// </summary>
         public BRIDATO.DiaClient.Gestion.BRIDATOEnrArboged oArboged = null;

         public BRIDATOEnrDoc_arbo_adr()
         {
         }

        /// <summary>
        /// Returns the table class paired with this record, so renaming either class means updating
        /// this line.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDoc_arbo_adr);
        }
        /// <summary>
        /// Prints only the DAA_ID value, for example "0" for a new record, so two unsaved records
        /// print the same text.
        /// </summary>
        public override string ToString()
        {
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
                // Every setter follows this pattern. Assigning the value already held does
                // nothing, so the history lists only real changes. The string handed to
                // AjouteHistoriqueModification is the private field's name, not the property or
                // column name, and every setter here follows that, so keep the two together when
                // renaming.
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
        public Int64 idArboged
        {
            get
            {
                return private_idArboged;
            }
            set
            {
                if (value != private_idArboged)
                {
                    private_idArboged = value;
                    this.AjouteHistoriqueModification("private_idArboged");
                }
            }
        }
        public BRIDATOEnrDocument oDocument
        {
            get
            {
                return private_oDocument;
            }
            set
            {
                // The test compares references with !=. Setting null records a change only when a
                // document was linked.
                if (value != private_oDocument)
                {
                    private_oDocument = value;
                    this.AjouteHistoriqueModification("private_oDocument");
                }
            }
        }
        public Int64 idDocblob
        {
            get
            {
                return private_idDocblob  ;
            }
            set
            {
                if (value!=private_idDocblob)
                {
                    private_idDocblob = value ;
                    this.AjouteHistoriqueModification("private_idDocblob");
                }
            }
        }
        public string sExoCode
        {
            get
            {
                return private_sExoCode  ;
            }
            set
            {
                // Both null and "" become "", so through this setter the field never holds null.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison runs before the cut. A 130-character value whose first 100
                // characters equal the stored text therefore leaves the field unchanged yet still
                // adds a history entry.
                if ((value!=private_sExoCode) )
                {
                    // For example, a 130-character value keeps characters 0 to 99, so 100
                    // characters are stored.
                    if ( !string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sExoCode = value ;
                    this.AjouteHistoriqueModification("private_sExoCode");
                }
            }
        }
        public Int64 idCor
        {
            get
            {
                return private_idCor  ;
            }
            set
            {
                if (value!=private_idCor)
                {
                    private_idCor = value ;
                    this.AjouteHistoriqueModification("private_idCor");
                }
            }
        }
        public Int64 idAdrOrigine
        {
            get
            {
                return private_idAdrOrigine  ;
            }
            set
            {
                if (value!=private_idAdrOrigine)
                {
                    private_idAdrOrigine = value ;
                    this.AjouteHistoriqueModification("private_idAdrOrigine");
                }
            }
        }
        /// <summary>
        /// The field has no initializer, so it holds DateTime.MinValue until set. Any other value,
        /// even one that differs only in ticks, counts as a change.
        /// </summary>
        public System.DateTime timestpPsync
        {
            get
            {
                return private_timestpPsync  ;
            }
            set
            {
                if (value!=private_timestpPsync)
                {
                    private_timestpPsync = value ;
                    this.AjouteHistoriqueModification("private_timestpPsync");
                }
            }
        }
        /// <summary>
        /// Same normalisation as sExoCode: null becomes "", and longer text is cut to its first 100
        /// characters.
        /// </summary>
        public string sControle
        {
            get
            {
                return private_sControle  ;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value!=private_sControle) )
                {
                    if ( !string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sControle = value ;
                    this.AjouteHistoriqueModification("private_sControle");
                }
            }
        }
        public string sControleLocalisation
        {
            get
            {
                return private_sControleLocalisation  ;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if ((value!=private_sControleLocalisation) )
                {
                    if ( !string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sControleLocalisation = value ;
                    this.AjouteHistoriqueModification("private_sControleLocalisation");
                }
            }
        }
        /// <summary>
        /// idVersionning and bVersionning are independent columns, and neither setter reads or
        /// changes the other.
        /// </summary>
        public Int64 idVersionning
        {
            get
            {
                return private_idVersionning;
            }
            set
            {
                if (value != private_idVersionning)
                {
                    private_idVersionning = value;
                    this.AjouteHistoriqueModification("private_idVersionning");
                }
            }
        }
        public bool bVersionning
        {
            get
            {
                return private_bVersionning;
            }
            set
            {
                if (value != private_bVersionning)
                {
                    private_bVersionning = value;
                    this.AjouteHistoriqueModification("private_bVersionning");
                }
            }
        }

    }
}
