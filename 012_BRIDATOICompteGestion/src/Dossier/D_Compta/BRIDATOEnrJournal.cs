/*
 * Maps one row of the JOURNAL table onto a BRIDATOEnr subclass: each private field carries a
 * BRIDATOAttributRubriqueBdd attribute naming its column, and a public property wraps that field.
 * Every setter compares the incoming value with the stored one and, only when they differ, stores
 * it and passes the backing field's name as a literal string to AjouteHistoriqueModification, a
 * member not declared in this class. String setters first turn null into an empty string and then
 * cut the value to the length given as the attribute's last argument, so the in-memory text stays
 * within that length. getTypeBRIDATOTable pairs this record type with BRIDATOTableJournal.
 */
using System;
using BRIDATO.SQL;

using System.Runtime.CompilerServices;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using BRIDATO.ICompte.Gestion;


namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    //-----------------------------
    // TABLE
    //-----------------------------

    /// <summary>
    /// Classe de la table JOURNAL
    /// </summary>
    [BRIDATO.SQL.BRIDATOAttributTableBdd("JOURNAL", false, false)]
    public class BRIDATOEnrJournal : BRIDATOEnr
    {
        #region private_

        /// <summary>
        /// Backing field for sId; the attribute's last argument, 4, is the same length the sId
        /// setter cuts values to, so changing one means changing the other. The second attribute
        /// argument is true here and false on every other field of this class.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 4)]
        private string private_sId = "";

        /// <summary>
        /// Backing field for sLib; the 30 in the attribute matches the cut applied in the sLib
        /// setter.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 30)]
        private string private_sLib = "";

        /// <summary>
        /// No initializer, so a new record holds 0, the C# default for an int, until iNature is set
        /// or the field is filled another way.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_NATURE", false, "4", true, false, 1, 0)]
        private int private_iNature ;

        /// <summary>
        /// Single-character column; the attribute's last argument 1 matches the one-character cut
        /// in sType.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_TYPE", false, "P", true, false, 1, 1)]
        private string private_sType = "";

        /// <summary>
        /// Double field starting at 0.0 in memory; rTva stores any value without a range check.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_TVA", false, "0", true, false, 1, 0)]
        private double private_rTva;

        /// <summary>
        /// Backing field for sCptTva, held to 13 characters both here and in its setter.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CPT_TVA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCptTva = "";

        /// <summary>
        /// One-character column, cut to a single character by sContrAuto.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CONTR_AUTO", false, "M", true, false, 1, 1)]
        private string private_sContrAuto = "";

        /// <summary>
        /// One-character column, cut to a single character by sMon.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_MON", false, "P", true, false, 1, 1)]
        private string private_sMon = "";

        /// <summary>
        /// Stored as a byte, so the property can only ever hold 0 to 255; it starts at 0.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_DER_MOIS", false, "0", true, false, 1, 0)]
        private byte private_iDerMois ;

        /// <summary>
        /// Stored as a short, starting at 0 on a new record.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_DER_ANNEE", false, "0", true, false, 1, 0)]
        private short private_iDerAnnee;


        /// <summary>
        /// Backing field for sDerPiece; its 16 is the longest length among the fixed-length fields
        /// between the label and the RI fields.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_DER_PIECE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 16)]
        private string private_sDerPiece = "";

        /// <summary>
        /// First of the five fields JNL_RI0 to JNL_RI4, each limited to 13 characters like sCptTva.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RI0", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sRi0 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RI1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sRi1 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RI2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sRi2 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RI3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sRi3 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RI4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sRi4 = "";

        /// <summary>
        /// First of the ten fields JNL_CF0 to JNL_CF9, all sharing the same 13-character limit.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF0", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf0 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf1 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf2 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf3 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf4 = "";


        /// <summary>
        /// JNL_CF5 to JNL_CF9 repeat the JNL_CF0 declaration pattern; only the column name and
        /// field name change.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf5 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf6 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf7 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf8 = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_CF9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCf9 = "";

        /// <summary>
        /// First of seven consecutive one-character columns, JNL_QTE to JNL_ECH, each cut to one
        /// character by its property.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_QTE", false, "D", true, false, 1, 1)]
        private string private_sQte = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RECH_CPT", false, "D", true, false, 1, 1)]
        private string private_sRechCpt = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_GESTION_TVA", false, "D", true, false, 1, 1)]
        private string private_sGestionTva = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RAZ_LIB", false, "D", true, false, 1, 1)]
        private string private_sRazLib = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RAZ_NUM_CPT", false, "D", true, false, 1, 1)]
        private string private_sRazNumCpt = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_DUP_INT", false, "D", true, false, 1, 1)]
        private string private_sDupInt = "";

        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_ECH", false, "D", true, false, 1, 1)]
        private string private_sEch = "";

        /// <summary>
        /// Backing field for sLibContr, limited to 40 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_LIB_CONTR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 40)]
        private string private_sLibContr = "";

        /// <summary>
        /// Integer with no initializer, so a new record holds 0 in memory; iArbogedId accepts any
        /// int.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ARBOGED_ID", false, "-1", true, false, 1, 0)]
        private int private_iArbogedId;

        /// <summary>
        /// Backing field for sArbogedCh, the longest fixed limit in this class at 255 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ARBOGED_CH", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 255)]
        private string private_sArbogedCh = "";

        /// <summary>
        /// Backing field for sParSaisie; unlike the other string fields, its attribute's last
        /// argument is 0.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_PAR_SAISIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sParSaisie = "";


        /// <summary>
        /// Backing field for sMasqPiece, limited to 128 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_MASQ_PIECE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 128)]
        private string private_sMasqPiece = "";


        /// <summary>
        /// Backing field for sMsqDate, limited to 20 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_MSQ_DATE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
        private string private_sMsqDate = "";

        /// <summary>
        /// DateTime with no initializer, so a new record holds DateTime.MinValue; the attribute's
        /// last argument here is 8.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_DATE_BLOQ", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 8)]
        private DateTime private_dDateBloq;

        /// <summary>
        /// Boolean fields start false in memory, the C# default, since none of them has an
        /// initializer.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_ICOMPTA", false, "true", true, false, 1, 0)]
        private bool private_bIcompta;

        /// <summary>
        /// Backing field for bExt; false on a new record.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_EXT", false, "false", true, false, 1, 0)]
        private bool private_bExt;

        /// <summary>
        /// Backing field for bRuptJour; false on a new record.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("JNL_RUPT_JOUR", false, "true", true, false, 1, 0)]
        private bool private_bRuptJour;


        #endregion

        /// <summary>
        /// Sets nothing itself, so every field keeps its initializer or C# default and
        /// AjouteHistoriqueModification is not called during construction, because no property
        /// setter runs.
        /// </summary>
        public BRIDATOEnrJournal()
        {
        }

        //--------------------------------------------------------
        // Retourne le type de la table associée à cet enregistrement
        //--------------------------------------------------------
        public override Type getTypeBRIDATOTable()
        {
            // Returns the Type object rather than an instance, so a caller working through
            // BRIDATOEnr can find the table class for this record without one being created here.
            return typeof(BRIDATOTableJournal);
        }

        //--------------------------------------------------------
        // Retourne le code du journal
        // Sert à l'affichage dans une combo 
        //--------------------------------------------------------
        public override string ToString()
        {
            // On a new record this returns an empty string, because private_sId starts as "" and
            // the sId setter turns null into "".
            return private_sId.ToString();
        }



        #region 

        /// <summary>
        /// Journal code, at most 4 characters. Example: setting "VENTES" on a record holding ""
        /// stores "VENT" and calls AjouteHistoriqueModification with "private_sId".
        /// </summary>
        public string sId
        {
            get
            {
                return private_sId;
            }

            set
            {
                // Null and "" are treated alike: both become "", so setting null on a record whose
                // code is already "" counts as no change and triggers nothing.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                // The comparison uses the untruncated value: with "ACHA" stored, setting "ACHATS"
                // differs, is cut to "ACHA", and is stored again with AjouteHistoriqueModification
                // called even though the stored text stays the same.
                if (value != private_sId)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Only non-empty values longer than 4 reach Substring, so the call never
                        // gets a length beyond the string and cannot throw here.
                        if (value.Length > 4)
                        {
                            value = value.Substring(0, 4);
                        }
                    }

                    // The field is assigned before the call below, so anything
                    // AjouteHistoriqueModification reads from this record already sees the new
                    // value.
                    private_sId = value;
                    // The field name is passed as a literal string, not through nameof, so
                    // renaming private_sId without editing this string leaves the two out of step;
                    // every setter in this class follows this pattern with its own field name.
                    AjouteHistoriqueModification("private_sId");
                }
            }
        }
        /// <summary>
        /// Journal label of up to 30 characters; a 35-character label keeps its characters 0 to 29
        /// and drops the last 5.
        /// </summary>
        public string sLib
        {
            get
            {
                return private_sLib;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sLib)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 30)
                        {
                            value = value.Substring(0, 30);
                        }
                    }

                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }
        /// <summary>
        /// Any int, negative included, is stored as given; only a value different from the current
        /// one triggers AjouteHistoriqueModification.
        /// </summary>
        public int iNature
        {
            get
            {
                return private_iNature;
            }

            set
            {
                if (value != private_iNature)
                {

                    private_iNature = value;
                    AjouteHistoriqueModification("private_iNature");
                }
            }
        }
        /// <summary>
        /// Single-character field: setting "PX" stores "P", and null or "" stores "".
        /// </summary>
        public string sType
        {
            get
            {
                return private_sType;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sType)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sType = value;
                    AjouteHistoriqueModification("private_sType");
                }
            }
        }
        /// <summary>
        /// Uses a plain != on double: setting double.NaN always counts as a change because NaN
        /// never equals itself, while 0.0 and -0.0 compare equal and count as no change.
        /// </summary>
        public double rTva
        {
            get
            {
                return private_rTva;
            }

            set
            {
                if (value != private_rTva)
                {

                    private_rTva = value;
                    AjouteHistoriqueModification("private_rTva");
                }
            }
        }
        /// <summary>
        /// Limited to 13 characters; a 15-character value keeps its first 13 and the last 2 are
        /// dropped.
        /// </summary>
        public string sCptTva
        {
            get
            {
                return private_sCptTva;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCptTva)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCptTva = value;
                    AjouteHistoriqueModification("private_sCptTva");
                }
            }
        }
        /// <summary>
        /// One character at most; "MA" is stored as "M".
        /// </summary>
        public string sContrAuto
        {
            get
            {
                return private_sContrAuto;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sContrAuto)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sContrAuto = value;
                    AjouteHistoriqueModification("private_sContrAuto");
                }
            }
        }
        /// <summary>
        /// One character at most; as with the other setters, the cut happens after the change test.
        /// </summary>
        public string sMon
        {
            get
            {
                return private_sMon;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sMon)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sMon = value;
                    AjouteHistoriqueModification("private_sMon");
                }
            }
        }

        /// <summary>
        /// Any byte from 0 to 255 is accepted; this setter adds no further range check.
        /// </summary>
        public byte iDerMois
        {
            get
            {
                return private_iDerMois;
            }

            set
            {
                if (value != private_iDerMois)
                {

                    private_iDerMois = value;
                    AjouteHistoriqueModification("private_iDerMois");
                }
            }
        }
        /// <summary>
        /// Typed as short, so a caller holding an int must convert it to the range -32768 to 32767
        /// before assigning; the setter itself checks nothing.
        /// </summary>
        public short iDerAnnee
        {
            get
            {
                return private_iDerAnnee;
            }

            set
            {
                if (value != private_iDerAnnee)
                {

                    private_iDerAnnee = value;
                    AjouteHistoriqueModification("private_iDerAnnee");
                }
            }
        }
        /// <summary>
        /// Limited to 16 characters; a 20-character value keeps its first 16.
        /// </summary>
        public string sDerPiece
        {
            get
            {
                return private_sDerPiece;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sDerPiece)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 16)
                        {
                            value = value.Substring(0, 16);
                        }
                    }

                    private_sDerPiece = value;
                    AjouteHistoriqueModification("private_sDerPiece");
                }
            }
        }
        /// <summary>
        /// sRi0 to sRi4 share one setter pattern with a 13-character limit, each passing its own
        /// field name to AjouteHistoriqueModification.
        /// </summary>
        public string sRi0
        {
            get
            {
                return private_sRi0;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRi0)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sRi0 = value;
                    AjouteHistoriqueModification("private_sRi0");
                }
            }
        }
        /// <summary>
        /// Same 13-character rule as sRi0, passed to AjouteHistoriqueModification as
        /// "private_sRi1".
        /// </summary>
        public string sRi1
        {
            get
            {
                return private_sRi1;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRi1)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sRi1 = value;
                    AjouteHistoriqueModification("private_sRi1");
                }
            }
        }
        /// <summary>
        /// Same rule, reported as "private_sRi2".
        /// </summary>
        public string sRi2
        {
            get
            {
                return private_sRi2;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRi2)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sRi2 = value;
                    AjouteHistoriqueModification("private_sRi2");
                }
            }
        }
        /// <summary>
        /// Same rule, reported as "private_sRi3".
        /// </summary>
        public string sRi3
        {
            get
            {
                return private_sRi3;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRi3)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sRi3 = value;
                    AjouteHistoriqueModification("private_sRi3");
                }
            }
        }
        /// <summary>
        /// Same rule, reported as "private_sRi4"; this ends the RI group.
        /// </summary>
        public string sRi4
        {
            get
            {
                return private_sRi4;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRi4)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sRi4 = value;
                    AjouteHistoriqueModification("private_sRi4");
                }
            }
        }
        /// <summary>
        /// sCf0 to sCf9 repeat the 13-character pattern; when copying one of these setters, both
        /// the field and the string literal must be changed, or the wrong name reaches
        /// AjouteHistoriqueModification.
        /// </summary>
        public string sCf0
        {
            get
            {
                return private_sCf0;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf0)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf0 = value;
                    AjouteHistoriqueModification("private_sCf0");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf1".
        /// </summary>
        public string sCf1
        {
            get
            {
                return private_sCf1;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf1)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf1 = value;
                    AjouteHistoriqueModification("private_sCf1");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf2".
        /// </summary>
        public string sCf2
        {
            get
            {
                return private_sCf2;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf2)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf2 = value;
                    AjouteHistoriqueModification("private_sCf2");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf3".
        /// </summary>
        public string sCf3
        {
            get
            {
                return private_sCf3;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf3)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf3 = value;
                    AjouteHistoriqueModification("private_sCf3");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf4".
        /// </summary>
        public string sCf4
        {
            get
            {
                return private_sCf4;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf4)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf4 = value;
                    AjouteHistoriqueModification("private_sCf4");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf5".
        /// </summary>
        public string sCf5
        {
            get
            {
                return private_sCf5;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf5)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf5 = value;
                    AjouteHistoriqueModification("private_sCf5");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf6".
        /// </summary>
        public string sCf6
        {
            get
            {
                return private_sCf6;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf6)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf6 = value;
                    AjouteHistoriqueModification("private_sCf6");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf7".
        /// </summary>
        public string sCf7
        {
            get
            {
                return private_sCf7;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf7)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf7 = value;
                    AjouteHistoriqueModification("private_sCf7");
                }
            }
        }
        /// <summary>
        /// 13-character limit, reported as "private_sCf8".
        /// </summary>
        public string sCf8
        {
            get
            {
                return private_sCf8;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf8)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf8 = value;
                    AjouteHistoriqueModification("private_sCf8");
                }
            }
        }
        /// <summary>
        /// Last of the ten CF properties, with the same 13-character limit, reported as
        /// "private_sCf9".
        /// </summary>
        public string sCf9
        {
            get
            {
                return private_sCf9;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sCf9)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }

                    private_sCf9 = value;
                    AjouteHistoriqueModification("private_sCf9");
                }
            }
        }
        /// <summary>
        /// First of seven one-character properties, sQte to sEch, that all cut input to a single
        /// character; "DX" is stored as "D".
        /// </summary>
        public string sQte
        {
            get
            {
                return private_sQte;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sQte)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sQte = value;
                    AjouteHistoriqueModification("private_sQte");
                }
            }
        }
        /// <summary>
        /// One character at most, reported as "private_sRechCpt".
        /// </summary>
        public string sRechCpt
        {
            get
            {
                return private_sRechCpt;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRechCpt)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sRechCpt = value;
                    AjouteHistoriqueModification("private_sRechCpt");
                }
            }
        }
        /// <summary>
        /// One character at most, reported as "private_sGestionTva".
        /// </summary>
        public string sGestionTva
        {
            get
            {
                return private_sGestionTva;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sGestionTva)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sGestionTva = value;
                    AjouteHistoriqueModification("private_sGestionTva");
                }
            }
        }
        /// <summary>
        /// One character at most, reported as "private_sRazLib".
        /// </summary>
        public string sRazLib
        {
            get
            {
                return private_sRazLib;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRazLib)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sRazLib = value;
                    AjouteHistoriqueModification("private_sRazLib");
                }
            }
        }
        /// <summary>
        /// One character at most, reported as "private_sRazNumCpt".
        /// </summary>
        public string sRazNumCpt
        {
            get
            {
                return private_sRazNumCpt;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sRazNumCpt)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sRazNumCpt = value;
                    AjouteHistoriqueModification("private_sRazNumCpt");
                }
            }
        }
        /// <summary>
        /// One character at most, reported as "private_sDupInt".
        /// </summary>
        public string sDupInt
        {
            get
            {
                return private_sDupInt;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sDupInt)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sDupInt = value;
                    AjouteHistoriqueModification("private_sDupInt");
                }
            }
        }
        /// <summary>
        /// Last of the seven one-character properties, reported as "private_sEch".
        /// </summary>
        public string sEch
        {
            get
            {
                return private_sEch;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sEch)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 1)
                        {
                            value = value.Substring(0, 1);
                        }
                    }

                    private_sEch = value;
                    AjouteHistoriqueModification("private_sEch");
                }
            }
        }
        /// <summary>
        /// Limited to 40 characters; a 50-character value keeps its first 40.
        /// </summary>
        public string sLibContr
        {
            get
            {
                return private_sLibContr;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sLibContr)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 40)
                        {
                            value = value.Substring(0, 40);
                        }
                    }

                    private_sLibContr = value;
                    AjouteHistoriqueModification("private_sLibContr");
                }
            }
        }
        /// <summary>
        /// Any int is stored as given, with no range check; the field starts at 0 on a new record.
        /// </summary>
        public int iArbogedId
        {
            get
            {
                return private_iArbogedId;
            }

            set
            {
                if (value != private_iArbogedId)
                {

                    private_iArbogedId = value;
                    AjouteHistoriqueModification("private_iArbogedId");
                }
            }
        }

        /// <summary>
        /// Limited to 255 characters; longer text keeps its first 255.
        /// </summary>
        public string sArbogedCh
        {
            get
            {
                return private_sArbogedCh;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sArbogedCh)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 255)
                        {
                            value = value.Substring(0, 255);
                        }
                    }

                    private_sArbogedCh = value;
                    AjouteHistoriqueModification("private_sArbogedCh");
                }
            }
        }

        /// <summary>
        /// Null becomes "" and any different value is stored as given and reported as
        /// "private_sParSaisie".
        /// </summary>
        public string sParSaisie
        {
            get
            {
                return private_sParSaisie;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sParSaisie)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > int.MaxValue)
                        {
                            value = value.Substring(0, int.MaxValue - 1);
                        }
                    }

                    private_sParSaisie = value;
                    AjouteHistoriqueModification("private_sParSaisie");
                }
            }
        }

        /// <summary>
        /// DateTime's != compares ticks only, so two values with equal ticks but a different Kind
        /// count as equal and trigger no AjouteHistoriqueModification call; a new record holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime dDateBloq
        {
            get
            {
                return private_dDateBloq;
            }

            set
            {
                if (value != private_dDateBloq)
                {

                    private_dDateBloq = value;
                    AjouteHistoriqueModification("private_dDateBloq");
                }
            }
        }

        /// <summary>
        /// Starts false, so setting false on a new record is no change and triggers nothing, while
        /// setting true is reported as "private_bIcompta".
        /// </summary>
        public bool bIcompta
        {
            get
            {
                return private_bIcompta;
            }

            set
            {
                if (value != private_bIcompta)
                {
                    private_bIcompta = value;
                    AjouteHistoriqueModification("private_bIcompta");
                }
            }
        }

        /// <summary>
        /// Starts false; only a flip to the other value is stored and reported as "private_bExt".
        /// </summary>
        public bool bExt
        {
            get
            {
                return private_bExt;
            }

            set
            {
                if (value != private_bExt)
                {

                    private_bExt = value;
                    AjouteHistoriqueModification("private_bExt");
                }
            }
        }

        /// <summary>
        /// Limited to 128 characters; a 130-character value keeps its first 128.
        /// </summary>
        public string sMasqPiece
        {
            get
            {
                return private_sMasqPiece;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sMasqPiece)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 128)
                        {
                            value = value.Substring(0, 128);
                        }
                    }

                    private_sMasqPiece = value;
                    AjouteHistoriqueModification("private_sMasqPiece");
                }
            }
        }

        /// <summary>
        /// Limited to 20 characters; a 25-character value keeps its first 20.
        /// </summary>
        public string sMsqDate
        {
            get
            {
                return private_sMsqDate;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }

                if (value != private_sMsqDate)
                {
                    // Longueur en accord avec l'attribut
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 20)
                        {
                            value = value.Substring(0, 20);
                        }
                    }

                    private_sMsqDate = value;
                    AjouteHistoriqueModification("private_sMsqDate");
                }
            }
        }
        /// <summary>
        /// Starts false; as with the other booleans, only a real flip is stored and reported, here
        /// as "private_bRuptJour".
        /// </summary>
        public bool bRuptJour
        {
            get
            {
                return private_bRuptJour;
            }

            set
            {
                if (value != private_bRuptJour)
                {

                    private_bRuptJour = value;
                    AjouteHistoriqueModification("private_bRuptJour");
                }
            }
        }

        #endregion ENREG 

    } // Fin  BRIDATOEnrJournal


   

} // Fin namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
