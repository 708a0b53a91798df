/*
 * Represents one row of the LIBELLE_ABREGE table: an integer iId and ten short labels, sLibabr0 to
 * sLibabr9. Each label is bound by its attribute to a column LIB_ABR_0 to LIB_ABR_9 with a length
 * of 10. Every label setter takes the same steps in the same order. Null becomes "", a value equal
 * to the stored one is ignored, a longer value is cut to 10 characters, and the field is then
 * stored with its name passed to AjouteHistoriqueModification. BRIDATOTableLibelle_abrege copies
 * LibelleAbrege entities onto these properties, so all ten checks run on each copy.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Enregistrement d'une LibelleAbrege
    /// </summary>
	[BRIDATO.SQL.BRIDATOAttributTableBdd("LIBELLE_ABREGE", false, false)]
    public  class BRIDATOEnrLibelle_abrege : BRIDATO.SQL.BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrLibelle_abrege()
            : base()
        {
        }

        /// <summary>
        /// Names BRIDATOTableLibelle_abrege as the table class for this record. That class returns
        /// this type from getTypeEnregistrement, so the two are renamed together.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATO.ICompte.Gestion.Dossier.D_Compta.BRIDATOTableLibelle_abrege);
        }

        #endregion

        #region PRIVATE

        /// <summary>
        /// iId
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1)]
        int private_iId = 0;

        /// <summary>
        /// sLibabr0
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_0", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr0 = "";

        /// <summary>
        /// sLibabr1
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr1 = "";

        /// <summary>
        /// sLibabr2
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr2 = "";

        /// <summary>
        /// sLibabr3
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr3 = "";

        /// <summary>
        /// sLibabr4
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr4 = "";

        /// <summary>
        /// sLibabr5
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr5 = "";

        /// <summary>
        /// sLibabr6
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr6 = "";

        /// <summary>
        /// sLibabr7
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr7 = "";

        /// <summary>
        /// sLibabr8
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr8 = "";

        /// <summary>
        /// sLibabr9
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LIB_ABR_9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Defaut, true, false, 1, 10)]
        string private_sLibabr9 = "";

        #endregion

        #region Propriétés d'accés internes

        /// <summary>
        /// BRIDATOTableLibelle_abrege looks a record up by this value when the entity's Id is
        /// non-zero, and starts a new record when it is 0.
        /// </summary>
        public int iId
        {
            get
            {
                return private_iId;
            }
            set
            {
                // Setting the value already held does nothing, so no history entry is added for
                // it.
                if (value != private_iId)
                {
                    private_iId = value;
                    // The string must match the private field's name exactly, since it is the only
                    // link between this call and the field.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// First label slot. "ABCDEFGHIJKL", with 12 characters, is stored as "ABCDEFGHIJ".
        /// </summary>
        public string sLibabr0
        {
            get
            {
                return private_sLibabr0;
            }
            set
            {
                // After this step value is never null, so the comparison and length test below
                // work on a real string.
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr0)
                {
                    // The test is strictly greater than 10, so a value of exactly 10 characters is
                    // kept whole.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr0 = value;
                    // The call happens only inside the change branch, after the field has been
                    // written.
                    AjouteHistoriqueModification("private_sLibabr0");
                }
            }
        }

        public string sLibabr1
        {
            get
            {
                return private_sLibabr1;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr1)
                {
                    // An 11-character value loses only its last character: "ABCDEFGHIJK" becomes
                    // "ABCDEFGHIJ".
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr1 = value;
                    AjouteHistoriqueModification("private_sLibabr1");
                }
            }
        }

        public string sLibabr2
        {
            get
            {
                return private_sLibabr2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr2)
                {
                    // Same limit of 10 as the LIB_ABR_2 attribute's last argument; the two have to
                    // be changed together.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr2 = value;
                    AjouteHistoriqueModification("private_sLibabr2");
                }
            }
        }

        public string sLibabr3
        {
            get
            {
                return private_sLibabr3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr3)
                {
                    // A value of 3 characters, such as "ABC", passes untouched and is stored as
                    // given.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr3 = value;
                    AjouteHistoriqueModification("private_sLibabr3");
                }
            }
        }

        public string sLibabr4
        {
            get
            {
                return private_sLibabr4;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr4)
                {
                    // Substring(0, 10) keeps the leading characters and drops everything after the
                    // tenth.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr4 = value;
                    AjouteHistoriqueModification("private_sLibabr4");
                }
            }
        }

        public string sLibabr5
        {
            get
            {
                return private_sLibabr5;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr5)
                {
                    // The cut comes after the equality check. If sLibabr5 holds "ABCDEFGHIJ" and
                    // "ABCDEFGHIJK" is set, the two differ, so the value is cut back to
                    // "ABCDEFGHIJ", stored again and still recorded as a change.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr5 = value;
                    AjouteHistoriqueModification("private_sLibabr5");
                }
            }
        }

        public string sLibabr6
        {
            get
            {
                return private_sLibabr6;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr6)
                {
                    // An empty value never reaches the cut, since it has length 0.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr6 = value;
                    AjouteHistoriqueModification("private_sLibabr6");
                }
            }
        }

        public string sLibabr7
        {
            get
            {
                return private_sLibabr7;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr7)
                {
                    // A value that differs only by case, such as "abc" over "ABC", counts as a
                    // change, because != compares strings ordinally.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr7 = value;
                    AjouteHistoriqueModification("private_sLibabr7");
                }
            }
        }

        public string sLibabr8
        {
            get
            {
                return private_sLibabr8;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr8)
                {
                    // Same steps as the other slots, with the cut at 10 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr8 = value;
                    AjouteHistoriqueModification("private_sLibabr8");
                }
            }
        }

        public string sLibabr9
        {
            get
            {
                return private_sLibabr9;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";

                if (value != private_sLibabr9)
                {
                    // Last of the ten slots, with the same limit of 10 characters as LIB_ABR_9.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);

                    private_sLibabr9 = value;
                    // Each slot records under its own field name, here private_sLibabr9. When a
                    // setter is copied for a new slot, this string must be changed along with the
                    // field.
                    AjouteHistoriqueModification("private_sLibabr9");
                }
            }
        }

        #endregion
    }


    
}
