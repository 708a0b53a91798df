/*
 * Holds one row of the DESTINATAIRE_NOTE table: a key column DN_CODE plus eleven text columns,
 * each backed by a private field and a property. Every setter follows the same steps: null becomes
 * "", the value is compared with the stored one, and only on a difference is it stored and the
 * private field's name passed to AjouteHistoriqueModification. Only the key setter shortens its
 * input, to 16 characters. BRIDATOTableDestinataire_note fills these properties from a
 * DestinataireNote entity and reads them back.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    [BRIDATOAttributTableBdd("DESTINATAIRE_NOTE", false, false)]
    public class BRIDATOEnrDestinataire_note : BRIDATO.SQL.BRIDATOEnr
    {
        public BRIDATOEnrDestinataire_note()
        {
        }
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDestinataire_note); }


        public override string ToString()
        {
            // Returns the DN_CODE value; it is "" on a fresh record because the field starts
            // empty.
            return private_sId.ToString();
        }


        /// <summary>
        /// The second attribute argument is true only on this field, and its last argument, 16, is
        /// the length the sId setter cuts to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DN_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 16)]
        private string private_sId = "";
        /// <summary>
        /// The text columns below all give 0 as their last attribute argument, and their setters
        /// apply no cut.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DN_N", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sN = "";
        [BRIDATOAttributRubriqueBdd("DN_NM1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm1 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm2 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm3 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM4", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm4 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM5", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm5 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM6", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm6 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM7", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm7 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM8", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm8 = "";
        [BRIDATOAttributRubriqueBdd("DN_NM9", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNm9 = "";
        [BRIDATOAttributRubriqueBdd("DN_NP1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private string private_sNp1 = "";

        public string sId
        {
            get { return private_sId; }
            set
            {
                // Coercing null to "" before the comparison means that assigning null to an empty
                // key is not a change and is not logged.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sId)
                {
                    // Example: a 20-character code keeps its first 16 characters; a code of 16 or
                    // fewer is stored as given.
                    if (!String.IsNullOrEmpty(value) && value.Length > 16) value = value.Substring(0, 16);
                    private_sId = value;
                    AjouteHistoriqueModification("private_sId");
                }
            }

        }
        public string sN
        {
            get { return private_sN; }
            set
            {
                // Because the setter coerces null to "", reads of sN return "" rather than null.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sN)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sN = value;
                    AjouteHistoriqueModification("private_sN");
                }
            }

        }
        public string sNm1
        {
            get { return private_sNm1; }
            set
            {
                // The setter compares with != on strings, which is an ordinal value comparison, so
                // a change of case alone counts as a change and is logged.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm1)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm1 = value;
                    AjouteHistoriqueModification("private_sNm1");
                }
            }

        }
        public string sNm2
        {
            get { return private_sNm2; }
            set
            {
                // The name passed to AjouteHistoriqueModification is a string literal, not nameof,
                // so renaming private_sNm2 leaves the literal unchanged.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm2)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm2 = value;
                    AjouteHistoriqueModification("private_sNm2");
                }
            }

        }
        public string sNm3
        {
            get { return private_sNm3; }
            set
            {
                // Follows the same steps as sNm1: an unchanged value produces no history entry.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm3)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm3 = value;
                    AjouteHistoriqueModification("private_sNm3");
                }
            }

        }
        public string sNm4
        {
            get { return private_sNm4; }
            set
            {
                // A copy from an entity through CopieEntiteToEnr comes through this setter, so
                // only the fields that actually differ are logged.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm4)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm4 = value;
                    AjouteHistoriqueModification("private_sNm4");
                }
            }

        }
        public string sNm5
        {
            get { return private_sNm5; }
            set
            {
                // Assigning null or "" to a field that already holds "" leaves the record
                // untouched and adds no history entry.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm5)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm5 = value;
                    AjouteHistoriqueModification("private_sNm5");
                }
            }

        }
        public string sNm6
        {
            get { return private_sNm6; }
            set
            {
                // Same steps as the other text columns; the stored value is never null after a
                // set.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm6)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm6 = value;
                    AjouteHistoriqueModification("private_sNm6");
                }
            }

        }
        public string sNm7
        {
            get { return private_sNm7; }
            set
            {
                // Each assignment is checked on its own, so setting the same value twice logs it
                // at most once.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm7)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm7 = value;
                    AjouteHistoriqueModification("private_sNm7");
                }
            }

        }
        public string sNm8
        {
            get { return private_sNm8; }
            set
            {
                // The history call runs only after the field is assigned, so the stored value is
                // already the new one when it is called.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm8)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm8 = value;
                    AjouteHistoriqueModification("private_sNm8");
                }
            }

        }
        public string sNm9
        {
            get { return private_sNm9; }
            set
            {
                // Same steps as sNm8; an unchanged value produces no history entry.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNm9)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNm9 = value;
                    AjouteHistoriqueModification("private_sNm9");
                }
            }

        }
        public string sNp1
        {
            get { return private_sNp1; }
            set
            {
                // DN_NP1 follows the same null-to-empty and change-only logging as the DN_NM
                // columns.
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sNp1)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > int.MaxValue) value = value.Substring(0, int.MaxValue - 1);
                    private_sNp1 = value;
                    AjouteHistoriqueModification("private_sNp1");
                }
            }

        }
    }
}
