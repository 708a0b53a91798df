/*
 * A record mapped to the TYPE_IDEPOT table, with one private field per column declared through
 * attributes and a public property over each field. Every setter writes its field only when the
 * new value differs, then passes the field's name to AjouteHistoriqueModification, so assigning an
 * equal value records nothing. The string setters turn null into "" and cut the value to the
 * column width before storing it. getTypeBRIDATOTable ties the record to BRIDATOTableType_idepot,
 * and inbDoc gives a document count taken from the loaded documents array when there is one.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{

    [BRIDATOAttributTableBdd("TYPE_IDEPOT", false)]
    public class BRIDATOEnrType_idepot : BRIDATOEnr
    {
        #region"Rubriques"


        #region Identifiants




        /// <summary>
        /// Identity key column; ToString returns this value, so two records with the same id print
        /// the same.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIDEPOT_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_identity, true, false, 152, 0)]
        private long private_idId;

      

        /// <summary>
        /// The width of 100 here is the limit that the sLibelle setter cuts to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIDEPOT_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_varchar, true,false, 152, 100)]
        private string private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("TIDEPOT_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_integer, true, false, 152, 0)]
        private int private_iType ;

        /// <summary>
        /// The boolean fields are declared on integer columns, so the conversion between bool and
        /// integer is left to the attribute-driven mapping.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIDEPOT_B_DEFAUT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_integer, true, false, 450, 0)]
        private bool private_bDefaut ;

        [BRIDATOAttributRubriqueBdd("TIDEPOT_B_TRAITEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_integer, true, false, 515, 0)]
        private bool private_bTraitement;

        /// <summary>
        /// The width of 255 matches the cut applied in the sExtensions setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIDEPOT_EXTENSIONS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_varchar, true, false, 700, 255)]
        private string private_sExtensions = ""; 

        [BRIDATOAttributRubriqueBdd("TIDEPOT_I_TAILLEDOCMAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_integer, true, false, 700, 0)]
        private int private_iTailledocmax;

        [BRIDATOAttributRubriqueBdd("TIDEPOT_B_COLLAB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.columntype_integer, true, false, 700, 0)]
        private bool private_bCollab;


        #endregion

        #endregion



        /// <summary>
        /// Count used by inbDoc only while documents is null.
        /// </summary>
        internal int _inbDoc = 0;


        /// <summary>
        /// When assigned, this array replaces _inbDoc as the source of inbDoc.
        /// </summary>
        public BRIDATOEnrPaniere_doc [] documents;

       

        #region "Initialisations"
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableType_idepot);
        }
        public override string ToString()
        {
            return private_idId.ToString();
        }


        
        #endregion

        #region "Accesseurs"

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
                    // The history key is the private field name, not the property name, and the
                    // other setters follow the same rule.
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sLibelle
        {
            get
            {
               
                return this.private_sLibelle;
            }
            set
            {
                

                // Null and empty are both stored as "", so setting null on a record whose label is
                // already "" records no change.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sLibelle)
                {

                    // The comparison above runs before this cut, so a 150-character value whose
                    // first 100 characters equal the stored label still records a modification,
                    // even though the stored text stays the same.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);

                    this.private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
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
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        /// <summary>
        /// Plain cast of iType with no range check, so a value outside BRIDATOEnumFamilleType
        /// passes through as is.
        /// </summary>
        public BRIDATOEnumFamilleType famille
        {
            get
            {
                return (BRIDATOEnumFamilleType)this.iType;
            }
        }

        public bool bDefaut
        {
            get
            {

                return this.private_bDefaut;
            }
            set
            {



                if (value != this.private_bDefaut)
                {


                    this.private_bDefaut = value;
                    AjouteHistoriqueModification("private_bDefaut");
                }
            }
        }

        public bool bTraitement
        {
            get
            {

                return this.private_bTraitement;
            }
            set
            {



                if (value != this.private_bTraitement)
                {
                 

                    this.private_bTraitement = value;
                    AjouteHistoriqueModification("private_bTraitement");
                }
            }
        }

        public string sExtensions
        {
            get
            {
                if (String.IsNullOrEmpty(this.private_sExtensions))
                {
                    return private_sExtensions;
                }
                return this.private_sExtensions;
            }
            set
            {
                

                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != this.private_sExtensions)
                {

                    // Values longer than 255 characters keep only their first 255; for example, a
                    // 300-character list is stored as its first 255 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 255)
                        value = value.Substring(0, 255);

                    this.private_sExtensions = value;
                    AjouteHistoriqueModification("private_sExtensions");
                }

            }
        }

       

        public int iTailledocmax
        {
            get
            {

                return this.private_iTailledocmax;
            }
            set
            {



                if (value != this.private_iTailledocmax)
                {


                    this.private_iTailledocmax = value;
                    AjouteHistoriqueModification("private_iTailledocmax");
                }
            }
        }

        public bool bCollab
        {
            get
            {

                return this.private_bCollab;
            }
            set
            {



                if (value != this.private_bCollab)
                {


                    this.private_bCollab = value;
                    AjouteHistoriqueModification("private_bCollab");
                }
            }
        }

        public int inbDoc
        {
            get
            {
                // Any assigned array wins, even an empty one, so documents of length 0 gives 0
                // when _inbDoc is 5.
                if (this.documents != null)
                {
                    return this.documents.Length;
                }
                else
                {
                    return this._inbDoc;
                }
            }
        }
        #endregion
    }

}
