/*
 * Represents one ADR_COR row, which links an ADRESSE record, a CORRESP record and a FONCTION
 * record and adds an AC_I_TYPE number, a COL_CODE value, a label and a list string. Attributes on
 * the private fields map each one to its column or foreign key. The public properties assign a
 * value only when it differs from the stored one, and then pass the private field's name to
 * AjouteHistoriqueModification. String properties turn null into "" and cut the text to the length
 * given as the attribute's last argument.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using static BRIDATO.SQL.BRIDATOAttributRubriqueBdd;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("ADR_COR", false)]
    public class BRIDATOEnrAdr_cor : BRIDATOEnr
    {
        /// <summary>
        /// Primary key of the row; ToString returns it, so a record whose id was never set prints
        /// "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("AC_ID", true, ACDSQLConst.Default, true, false, 180, 0)]
        private long private_idId = 0;

        /// <summary>
        /// The foreign key is held as a linked BRIDATOEnrAdresse object rather than as the ADR_ID
        /// number, so the ADR_COR.ADR_ID to ADRESSE.ADR_ID pairing appears only in this attribute.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("adresses", "ADR_COR.ADR_ID", "ADRESSE.ADR_ID", 2, 32)]
        private BRIDATOEnrAdresse private_oAdresse = null;

        [BRIDATOAttributCleExterneBdd("corresps", "ADR_COR.COR_ID", "CORRESP.COR_ID", 0, 7)]
        private BRIDATOEnrCorresp private_oCorresp = null;

        /// <summary>
        /// The attribute's last argument, 10, is the length the sCol setter truncates to; keep the
        /// two in step when changing either.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, ACDSQLConst.Default, true, false, 32, 10)]
        private string private_sCol = "";

        [BRIDATOAttributRubriqueBdd("AC_I_TYPE", false, ACDSQLConst.Default, true, false, 1, 0)]
        private int private_iType = 0;

        [BRIDATOAttributCleExterneBdd("fonctions", "ADR_COR.FONC_CODE", "FONCTION.FONC_CODE", 0, 180)]
        private BRIDATOEnrFonction private_oFonction = null;

        [BRIDATOAttributRubriqueBdd("ADR_COR_FONC_LIBELLE", false, ACDSQLConst.Default, true, false, 180, 50)]
        private string private_sAdrCorFoncLibelle = "";

        [BRIDATOAttributRubriqueBdd("AC_LISTE_1", false, ACDSQLConst.Default, true, false, 457, 100)]
        private string private_sListe1 = "";

        public BRIDATOEnrAdr_cor() : base()
        {
        }

        /// <summary>
        /// Ties this record type to BRIDATOTableAdr_cor, the table class that
        /// BRIDATOTableAdresse.getDossiers queries when correspondents are requested.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableAdr_cor);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        #region getter setter attribut rubrique
        public long idId
        {
            get { return private_idId; }
            set
            {
                // Assignment and the AjouteHistoriqueModification call happen only for a different
                // value, so setting the current id again records nothing; the name passed is the
                // private field's, not the property's.
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }
        #endregion getter setter attribut rubrique

        #region setter getter attribut cle externe
        public BRIDATOEnrAdresse oAdresse
        {
            get { return private_oAdresse; }
            set
            {
                // For linked records the test is the != operator on the record type, and null is
                // accepted, which empties the link.
                if (value != private_oAdresse)
                {
                    private_oAdresse = value;
                    AjouteHistoriqueModification("private_oAdresse");
                }
            }
        }

        public BRIDATOEnrCorresp oCorresp
        {
            get { return private_oCorresp; }
            set
            {
                if (value != private_oCorresp)
                {
                    private_oCorresp = value;
                    AjouteHistoriqueModification("private_oCorresp");
                }
            }
        }

        public string sCol
        {
            get { return private_sCol; }
            set
            {
                // Null and "" are stored alike as "". The length cut comes after the equality
                // test, so with "ABCDEFGHIJ" stored, assigning "ABCDEFGHIJK" passes the test, is
                // cut back to "ABCDEFGHIJ", and still calls AjouteHistoriqueModification although
                // the stored text is the same.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sCol)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                        value = value.Substring(0, 10);
                    private_sCol = value;
                    AjouteHistoriqueModification("private_sCol");
                }
            }
        }

        public int iType
        {
            get { return private_iType; }
            set
            {
                if (value != private_iType)
                {
                    private_iType = value;
                    AjouteHistoriqueModification("private_iType");
                }
            }
        }

        public BRIDATOEnrFonction oFonction
        {
            get { return private_oFonction; }
            set
            {
                if (value != private_oFonction)
                {
                    private_oFonction = value;
                    AjouteHistoriqueModification("private_oFonction");
                }
            }
        }
        public string sAdrCorFoncLibelle
        {
            get { return private_sAdrCorFoncLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sAdrCorFoncLibelle)
                {
                    // Labels longer than 50 characters keep their first 50, the same figure as the
                    // attribute's last argument.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    private_sAdrCorFoncLibelle = value;
                    AjouteHistoriqueModification("private_sAdrCorFoncLibelle");
                }
            }
        }

        public string sListe1
        {
            get { return private_sListe1; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != private_sListe1)
                {
                    // List text is cut at 100 characters, matching its attribute's last argument.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    private_sListe1 = value;
                    AjouteHistoriqueModification("private_sListe1");
                }
            }
        }
        #endregion setter getter attribut cle externe
    }
}
