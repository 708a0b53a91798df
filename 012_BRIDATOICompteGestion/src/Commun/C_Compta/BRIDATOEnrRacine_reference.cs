/*
 * Maps one row of the RACINE_REFERENCE table onto a record object, with one attributed private
 * field per column and a guarding property for each. String setters replace null with "" and cut
 * the text to the column width. A setter calls AjouteHistoriqueModification with the field's name
 * only when the stored value changes. getTypeBRIDATOTable points to BRIDATOTableRacine_reference,
 * which copies these properties to and from RacineReference entities.
 */
using System;
using BRIDATO.SQL;
using System.Data.Common;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("RACINE_REFERENCE", false, false)]
    public class BRIDATOEnrRacine_reference : BRIDATOEnr
    {
        public BRIDATOEnrRacine_reference() { }

        /// <summary>
        /// BRIDATOTableRacine_reference.EntiteToEnr creates a new record when this id is 0; a
        /// positive id that cannot be found makes it throw.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RR_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.defaut, true, false, 1)]
        int private_iId = 0;

        [BRIDATOAttributRubriqueBdd("RR_RAC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.defaut, true, false, 1)]
        string private_sRac = "";

        [BRIDATOAttributRubriqueBdd("RR_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.defaut, true, false, 1)]
        string private_sLib = "";

        /// <summary>
        /// This is the column that SelectEnrsParPrCode and DeleteParPrCode filter on.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PR_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.defaut, true, false, 1)]
        string private_sPrCode = "";

        /// <summary>
        /// Tells the generic layer which table class handles this record type.
        /// </summary>
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableRacine_reference); }
        public override string ToString()
        {
            return private_iId.ToString();
        }

        public int iId
        {
            get { return private_iId; }
            set
            {
                // An unchanged id is ignored, so no history entry is added.
                if (value != private_iId)
                {
                    private_iId = value;
                    // The history uses the backing field's name, which must stay in step with the
                    // field declaration.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }   // RR_CODE Integer ,

        public string sRac
        {
            get { return private_sRac; }
            set
            {
                // Null becomes "", so null and empty compare as equal here.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sRac)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sRac = value;
                    AjouteHistoriqueModification("private_sRac");
                }
            }
        }   // RR_RAC Varchar(13)

        public string sLib
        {
            get { return private_sLib; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLib)
                {
                    // The label limit here is 30 characters, so a 40-character label keeps its
                    // first 30.
                    if (!string.IsNullOrEmpty(value) && value.Length > 30) value = value.Substring(0, 30);
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }   // RR_LIB Varchar(30)

        public string sPrCode
        {
            get { return private_sPrCode; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sPrCode)
                {
                    // For example, "ABCD" is stored as "ABC".
                    if (!string.IsNullOrEmpty(value) && value.Length > 3) value = value.Substring(0, 3);
                    private_sPrCode = value;
                    AjouteHistoriqueModification("private_sPrCode");
                }
            }
        }   // PR_CODE CHAR(3)
    }
}
