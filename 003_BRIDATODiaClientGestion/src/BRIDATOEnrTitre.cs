/*
 * Pairs a TITRE record with its table class: BRIDATOTableTitre names BRIDATOEnrTitre as its record
 * type, and the record names the table back through getTypeBRIDATOTable. The record holds a key
 * code, a short label, a long label and two flags. Its setters write only on change, report the
 * private field name to AjouteHistoriqueModification, and turn null strings into "" before cutting
 * them to their column length.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// The two constructors differ only in the archive flag they hand to the base table.
    /// </summary>
    class BRIDATOTableTitre:BRIDATOTable<BRIDATOEnrTitre>
    {
        /// <summary>
        /// Always opens the non-archive table.
        /// </summary>
        public BRIDATOTableTitre(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        /// <summary>
        /// A call with only a connection binds to the public constructor, because C# prefers the
        /// overload that needs no default argument; this one runs only when barchive is passed.
        /// </summary>
        internal BRIDATOTableTitre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTitre);
        }
    }
    [BRIDATOAttributTableBdd("TITRE", false)]
    public class BRIDATOEnrTitre : BRIDATOEnr
    {
        #region Constructeurs

        public BRIDATOEnrTitre() : base()
        {
        }
        #endregion
        #region Méthodes GET

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTitre);
        }
        #endregion
        #region Méthodes SET
        /// <summary>
        /// Shows the title code, never null because the setter turns null into "".
        /// </summary>
        public override string ToString()
        {
            return private_sCode.ToString();
        }
        #endregion
        #region Getters et Setters
        /// <summary>
        /// TITRE_CODE is the key, at most 10 characters: a 12-character input keeps its first 10.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TITRE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 94, 10)]
        private string private_sCode = "";
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sCode)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }

            }
        }
        /// <summary>
        /// The short label, cut at 30 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TITRE_COURT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 94, 30)]
        private string private_sCourt = "";
        public string sCourt
        {
            get { return private_sCourt; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sCourt)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        if (value.Length > 30)
                            value = value.Substring(0, 30);
                    }
                    private_sCourt = value;
                    AjouteHistoriqueModification("private_sCourt");
                }

            }
        }
        /// <summary>
        /// The long label, cut at 50 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TITRE_LONG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 94, 50)]
        private string private_sLong = "";
        public string sLong
        {
            get { return private_sLong; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sLong)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        if (value.Length > 50)
                            value = value.Substring(0, 50);
                    }
                    private_sLong = value;
                    AjouteHistoriqueModification("private_sLong");
                }

            }
        }
        /// <summary>
        /// TITRE_B_PHYSIQUE here and TITRE_B_MORAL below are separate flags; this class does not
        /// stop both being true or both false.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TITRE_B_PHYSIQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private bool private_bPhysique;
        public bool bPhysique
        {
            get { return private_bPhysique; }
            set
            {
                if (value != this.private_bPhysique)
                {
                    private_bPhysique = value;
                    AjouteHistoriqueModification("private_bPhysique");
                }
            }
        }
        [BRIDATOAttributRubriqueBdd("TITRE_B_MORAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private bool private_bMoral;
        public bool bMoral
        {
            get { return private_bMoral; }
            set
            {
                if (value != this.private_bMoral)
                {
                    private_bMoral = value;
                    AjouteHistoriqueModification("private_bMoral");
                }
            }
        }

        #endregion
    }
}
