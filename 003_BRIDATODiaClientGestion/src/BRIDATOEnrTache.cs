/*
 * Maps one row of the TACHE table to an object, with each attributed private field tied to a
 * column. Every public property reads its field directly. Each setter writes the field and calls
 * AjouteHistoriqueModification with the field's name only when the new value differs from the
 * stored one. String setters turn null into an empty string and cut the text to the same length as
 * the attribute's last argument. Two read-only properties turn the stored colour integers into "#"
 * hex strings, and getTypeBRIDATOTable links this record to BRIDATOTableTache.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// The false argument sits beside the table name; TACHE_CODE below is the only field whose
    /// second attribute argument is true.
    /// </summary>
    [BRIDATOAttributTableBdd("TACHE", false)]
    public class BRIDATOEnrTache : BRIDATOEnr
    {
        #region Attributs

        /// <summary>
        /// The last argument, 10, matches the length sCode truncates to; sLibelle (50), sLibCourt
        /// (1) and sMotifabsPaie (10) follow the same pattern.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TACHE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 6, 10)]
        private String private_sCode = "";

        [BRIDATOAttributRubriqueBdd("TACHE_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 6, 50)]
        private String private_sLibelle = "";

        [BRIDATOAttributRubriqueBdd("TACHE_I_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 6)]
        private Int32 private_iType = 0;

        [BRIDATOAttributRubriqueBdd("TACHE_I_COULEURFOND", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 6)]
        private Int32 private_iCouleurfond = 0;

        /// <summary>
        /// La couleur en héxadécimal
        /// </summary>
        public String sCouleurfondHexa
        {
            get{ 
                // X6 pads to at least six uppercase hex digits, so 255 gives "0000FF".
                String sHexa = iCouleurfond.ToString("X6");
                // Reverses the three byte pairs so the lowest byte comes first: "0000FF" becomes
                // "FF0000", giving "#FF0000" for 255.
                sHexa = sHexa.Substring(4, 2) + sHexa.Substring(2, 2) + sHexa.Substring(0, 2);
                return "#" + sHexa;
            }
        }

        [BRIDATOAttributRubriqueBdd("TACHE_I_COULEURTEXTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 6)]
        private Int32 private_iCouleurtexte = 0;

        /// <summary>
        /// La couleur en héxadécimal
        /// </summary>
        public String sCouleurtexteHexa
        {
            get
            {
                // Same conversion as sCouleurfondHexa, but applied to the text colour.
                String sHexa = iCouleurtexte.ToString("X6");
                sHexa = sHexa.Substring(4, 2) + sHexa.Substring(2, 2) + sHexa.Substring(0, 2);
                return "#" + sHexa;
            }
        }

        [BRIDATOAttributRubriqueBdd("TACHE_LIB_COURT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 7, 1)]
        private String private_sLibCourt = "";

        [BRIDATOAttributRubriqueBdd("MOTIFABS_CODE_PAIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 271, 10)]
        private String private_sMotifabsPaie = "";

        #endregion

        #region Constructeur

        /// <summary>
        /// Permet de créer un enregistrement vierge
        /// </summary>
        public BRIDATOEnrTache()
        {
        }

        #endregion


        #region Override

        public override Type getTypeBRIDATOTable()
        {
            // Gives the base class the table type that goes with this record.
            return typeof(BRIDATOTableTache);
        }

        /// <summary>
        /// Affichage en chaine de caractère de la table
        /// </summary>
        /// <returns>Le code</returns>
        public override String ToString()
        {
            // Returns the raw code, so an unset record shows as an empty string.
            return private_sCode.ToString();
        }

        #endregion

        #region public

        /// <summary>
        /// Code de la tâche
        /// </summary>
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // Null and empty are treated alike and stored as "", so the field does not hold
                // null after any assignment through this setter.
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // The comparison runs before truncation. An over-long value whose first ten
                // characters equal the current code therefore still passes here and records a
                // modification.
                if (value != private_sCode)
                {
                    // Cuts to 10 characters, e.g. "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                    if( !String.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sCode = value;
                    // The change is logged under the backing field's name, not the property's
                    // name.
                    AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sLibelle)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 50)
                    {
                        value = value.Substring(0, 50);
                    }
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        public Int32 iType
        {
            get{ return private_iType; }
            set
            {
                // Integer setters skip normalization; any Int32, zero or negative included, is
                // stored as given, and an equal value logs nothing.
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        public Int32 iCouleurfond
        {
            get { return private_iCouleurfond; }
            set
            {
                if (value != private_iCouleurfond)
                {
                    private_iCouleurfond = value;
                    AjouteHistoriqueModification("private_iCouleurfond");
                }
            }
        }

        public Int32 iCouleurtexte
        {
            get { return private_iCouleurtexte; }
            set
            {
                if (value != private_iCouleurtexte)
                {
                    private_iCouleurtexte = value;
                    AjouteHistoriqueModification("private_iCouleurtexte");
                }
            }
        }

        public string sLibCourt
        {
            get { return private_sLibCourt; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sLibCourt)
                {
                    // Keeps only the first character, e.g. "Matin" becomes "M".
                    if (!String.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    private_sLibCourt = value;
                    AjouteHistoriqueModification("private_sLibCourt");
                }
            }
        }

        public string sMotifabsPaie
        {
            get { return private_sMotifabsPaie; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sMotifabsPaie)
                {
                    // Same 10-character cut as sCode, applied to the MOTIFABS_CODE_PAIE column.
                    if (!String.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sMotifabsPaie = value;
                    AjouteHistoriqueModification("private_sMotifabsPaie");
                }
            }
        }
        #endregion
    }
}
