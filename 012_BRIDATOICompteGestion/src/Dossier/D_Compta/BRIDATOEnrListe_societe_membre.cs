/*
 * Holds one row of the LISTE_SOCIETE_MEMBRE table as a record that derives from BRIDATOEnr. Each
 * column is a private backing field tagged with BRIDATOAttributRubriqueBdd, which names its
 * column, and a public property wraps each field. A setter writes only when the new value differs
 * from the stored one, then passes the backing field's name as a string to
 * AjouteHistoriqueModification. String setters turn null into an empty string and cut text to the
 * length given as the attribute's last argument; int, double, bool and DateTime setters store the
 * value as given. The properties share no state and need no call order, and the class closes by
 * naming its table type and rendering iId as text.
 */
using BRIDATO.SQL;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime;
using System.Runtime.Serialization.Json;
using Bridato.UtilsDivers;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// The table attribute names LISTE_SOCIETE_MEMBRE and passes false for both flags. Every
    /// property below uses one of two setter shapes: a compare-and-store for int, double, bool and
    /// DateTime, and a normalise, compare, truncate and store for string. A new column is added by
    /// copying the shape that matches its type, keeping the string passed to
    /// AjouteHistoriqueModification equal to the backing field's name, and keeping a string
    /// attribute's last argument equal to the setter's cut length.
    /// </summary>
    [BRIDATOAttributTableBdd("LISTE_SOCIETE_MEMBRE", false, false)]
    public class BRIDATOEnrListe_societe_membre : BRIDATOEnr
    {
        /**
		 * iId
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1)]
        private int private_iId;
        /// <summary>
        /// iId is the only property whose attribute passes true as its second argument; every other
        /// column passes false. The setter compares with int.Equals, so assigning the value already
        /// held is ignored and nothing reaches AjouteHistoriqueModification. For example, assigning
        /// 0 on a new record does nothing. ToString reads this backing field directly.
        /// </summary>
        public int iId { get { return private_iId; } set { if (value.Equals(private_iId) == false) { private_iId = value; AjouteHistoriqueModification("private_iId"); } } }

        // ***** Dossiers *****
        /**
		* sDosCode
		*/
        [BRIDATOAttributRubriqueBdd("DOS_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 10)]
        private string private_sDosCode = "";
        /// <summary>
        /// The order of steps matters. First, null becomes "" so that value.Equals is never called
        /// on null. Next, the raw input is compared with the stored text. Only then is the text cut
        /// to 10 characters. For example, "ABCDEFGHIJK" is stored as "ABCDEFGHIJ". Because the
        /// comparison runs before the cut, assigning that 11-character input again while
        /// "ABCDEFGHIJ" is stored still reaches AjouteHistoriqueModification. The comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        public string sDosCode { get { return private_sDosCode; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sDosCode) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 10) value = value.Substring(0, 10); }; private_sDosCode = value; AjouteHistoriqueModification("private_sDosCode"); } } }

        /**
		* sDosSiren
		*/
        [BRIDATOAttributRubriqueBdd("DOS_SIREN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 9)]
        private string private_sDosSiren = "";
        /// <summary>
        /// The setter keeps at most 9 characters, matching the attribute's last argument.
        /// "1234567890" is stored as "123456789". Only length is enforced: letters, spaces or
        /// punctuation are kept as they are.
        /// </summary>
        public string sDosSiren { get { return private_sDosSiren; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sDosSiren) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 9) value = value.Substring(0, 9); }; private_sDosSiren = value; AjouteHistoriqueModification("private_sDosSiren"); } } }

        /**
		* sDosNic
		*/
        [BRIDATOAttributRubriqueBdd("DOS_NIC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 5)]
        private string private_sDosNic = "";
        /// <summary>
        /// The setter keeps at most 5 characters, so "12345678" becomes "12345". Whitespace is not
        /// trimmed, so leading spaces count toward the limit and are stored.
        /// </summary>
        public string sDosNic { get { return private_sDosNic; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sDosNic) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 5) value = value.Substring(0, 5); }; private_sDosNic = value; AjouteHistoriqueModification("private_sDosNic"); } } }

        /**
		* sDosRs
		*/
        [BRIDATOAttributRubriqueBdd("DOS_RS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 30)]
        private string private_sDosRs = "";
        /// <summary>
        /// At 30 characters, this is the widest string in the first block. A 45-character input
        /// keeps its first 30 characters. Case differences count as changes: assigning "abc" over
        /// "ABC" is stored and reported.
        /// </summary>
        public string sDosRs { get { return private_sDosRs; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sDosRs) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 30) value = value.Substring(0, 30); }; private_sDosRs = value; AjouteHistoriqueModification("private_sDosRs"); } } }

        /**
		 * sStaCode
		 */
        [BRIDATOAttributRubriqueBdd("STA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 10)]
        private string private_sStaCode = "";
        /// <summary>
        /// STA_CODE and the four DOS_ columns above are the only five column names in this class
        /// that do not contain LSM_. The setter keeps at most 10 characters.
        /// </summary>
        public string sStaCode { get { return private_sStaCode; } set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sStaCode) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 10) value = value.Substring(0, 10); }; private_sStaCode = value; AjouteHistoriqueModification("private_sStaCode"); } } }

        //***** Nouveau propriétaire ********

        /**
		 * sNumVoie
		 */
        [BRIDATOAttributRubriqueBdd("LSM_NUM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 4)]
        private string private_sNumVoie = "";
        /// <summary>
        /// This is the first of the LSM_ address columns and is limited to 4 characters; "12345"
        /// becomes "1234". The field starts as "", so assigning null or "" to a new record reports
        /// nothing.
        /// </summary>
        public string sNumVoie { get { return private_sNumVoie; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sNumVoie) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 4) value = value.Substring(0, 4); }; private_sNumVoie = value; AjouteHistoriqueModification("private_sNumVoie"); } } }
        /**
        * sNatVoie
        */
        [BRIDATOAttributRubriqueBdd("LSM_NAT_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 27)]
        private string private_sNatVoie = "";
        /// <summary>
        /// The setter keeps at most 27 characters; a 40-character input keeps only its first 27
        /// characters.
        /// </summary>
        public string sNatVoie { get { return private_sNatVoie; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sNatVoie) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 27) value = value.Substring(0, 27); }; private_sNatVoie = value; AjouteHistoriqueModification("private_sNatVoie"); } } }
        /**
        * sHameau
        */
        [BRIDATOAttributRubriqueBdd("LSM_HAMEAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 32)]
        private string private_sHameau = "";
        /// <summary>
        /// The setter keeps at most 32 characters, the same limit used by sCplt, sCpltSiege and
        /// sHameauSiege.
        /// </summary>
        public string sHameau { get { return private_sHameau; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sHameau) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 32) value = value.Substring(0, 32); }; private_sHameau = value; AjouteHistoriqueModification("private_sHameau"); } } }
        /**
        * sCplt
        */
        [BRIDATOAttributRubriqueBdd("LSM_CPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 32)]
        private string private_sCplt = "";
        /// <summary>
        /// The setter keeps at most 32 characters. An empty or null assignment over a non-empty
        /// value clears the field and is reported as a change.
        /// </summary>
        public string sCplt { get { return private_sCplt; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sCplt) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 32) value = value.Substring(0, 32); }; private_sCplt = value; AjouteHistoriqueModification("private_sCplt"); } } }
        /**
        * sCpltSiege
        */
        [BRIDATOAttributRubriqueBdd("LSM_CPLT_SIEGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 32)]
        private string private_sCpltSiege = "";
        /// <summary>
        /// This is declared among the non-Siege address fields, but its column is LSM_CPLT_SIEGE,
        /// so it does not appear in the Siège block below. The setter keeps at most 32 characters.
        /// </summary>
        public string sCpltSiege { get { return private_sCpltSiege; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sCpltSiege) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 32) value = value.Substring(0, 32); }; private_sCpltSiege = value; AjouteHistoriqueModification("private_sCpltSiege"); } } }
        /**
        * sPostal
        */
        [BRIDATOAttributRubriqueBdd("LSM_POSTAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 5)]
        private string private_sPostal = "";
        /// <summary>
        /// The value is held as text, so leading zeros survive. The setter keeps at most 5
        /// characters; "123456" becomes "12345".
        /// </summary>
        public string sPostal { get { return private_sPostal; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sPostal) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 5) value = value.Substring(0, 5); }; private_sPostal = value; AjouteHistoriqueModification("private_sPostal"); } } }
        /**
        * sBureau
        */
        [BRIDATOAttributRubriqueBdd("LSM_BUREAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 27)]
        private string private_sBureau = "";
        /// <summary>
        /// The setter keeps at most 27 characters, the same as sBureauSiege.
        /// </summary>
        public string sBureau { get { return private_sBureau; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sBureau) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 27) value = value.Substring(0, 27); }; private_sBureau = value; AjouteHistoriqueModification("private_sBureau"); } } }
        /**
        * sPays
        */
        [BRIDATOAttributRubriqueBdd("LSM_PAYS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 3)]
        private string private_sPays = "";
        /// <summary>
        /// The setter keeps at most 3 characters; "ABCD" is stored as "ABC".
        /// </summary>
        public string sPays { get { return private_sPays; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sPays) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 3) value = value.Substring(0, 3); }; private_sPays = value; AjouteHistoriqueModification("private_sPays"); } } }
        //***************** Siège *************/

                /**
        * sNumVoieSiege
        */
        [BRIDATOAttributRubriqueBdd("LSM_NUM_VOIE_SIEGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 4)]
        private string private_sNumVoieSiege = "";
        /// <summary>
        /// This mirrors sNumVoie with a 4-character limit. Each setter writes only its own field,
        /// so changing one address block never changes the other.
        /// </summary>
        public string sNumVoieSiege { get { return private_sNumVoieSiege; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sNumVoieSiege) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 4) value = value.Substring(0, 4); }; private_sNumVoieSiege = value; AjouteHistoriqueModification("private_sNumVoieSiege"); } } }
        /**
        * sNatVoieSiege
        */
        [BRIDATOAttributRubriqueBdd("LSM_NAT_VOIE_SIEGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 27)]
        private string private_sNatVoieSiege = "";
        /// <summary>
        /// The setter keeps at most 27 characters, the same as sNatVoie.
        /// </summary>
        public string sNatVoieSiege { get { return private_sNatVoieSiege; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sNatVoieSiege) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 27) value = value.Substring(0, 27); }; private_sNatVoieSiege = value; AjouteHistoriqueModification("private_sNatVoieSiege"); } } }
        /**
        * sHameauSiege
        */
        [BRIDATOAttributRubriqueBdd("LSM_HAMEAU_SIEGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 32)]
        private string private_sHameauSiege = "";
        /// <summary>
        /// The setter keeps at most 32 characters.
        /// </summary>
        public string sHameauSiege { get { return private_sHameauSiege; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sHameauSiege) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 32) value = value.Substring(0, 32); }; private_sHameauSiege = value; AjouteHistoriqueModification("private_sHameauSiege"); } } }
        /**
        * sPostalSiege
        */
        [BRIDATOAttributRubriqueBdd("LSM_POSTAL_SIEGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 5)]
        private string private_sPostalSiege = "";
        /// <summary>
        /// The setter keeps at most 5 characters and stores digits as text, so "012345" becomes
        /// "01234".
        /// </summary>
        public string sPostalSiege { get { return private_sPostalSiege; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sPostalSiege) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 5) value = value.Substring(0, 5); }; private_sPostalSiege = value; AjouteHistoriqueModification("private_sPostalSiege"); } } }
        /**
        * sBureauSiege
        */
        [BRIDATOAttributRubriqueBdd("LSM_BUREAU_SIEGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 27)]
        private string private_sBureauSiege = "";
        /// <summary>
        /// The setter keeps at most 27 characters.
        /// </summary>
        public string sBureauSiege { get { return private_sBureauSiege; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sBureauSiege) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 27) value = value.Substring(0, 27); }; private_sBureauSiege = value; AjouteHistoriqueModification("private_sBureauSiege"); } } }
        /**
        * sPaysSiege
        */
        [BRIDATOAttributRubriqueBdd("LSM_PAYS_SIEGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 3)]
        private string private_sPaysSiege = "";
        /// <summary>
        /// This is the last of the six properties in the Siège block and is limited to 3
        /// characters. Its seventh siège column, sCpltSiege, is declared above.
        /// </summary>
        public string sPaysSiege { get { return private_sPaysSiege; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sPaysSiege) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 3) value = value.Substring(0, 3); }; private_sPaysSiege = value; AjouteHistoriqueModification("private_sPaysSiege"); } } }
        /**
		 * rTxDetDir2029b
		 */
        [BRIDATOAttributRubriqueBdd("LSM_TX_DET_DIR_2029B", false, "0", true, false, 1)]
        private double private_rTxDetDir2029b;
        /// <summary>
        /// This is the first double column. Its attribute default is the string "0", not
        /// ACDSQLConst.zero. The setter uses double.Equals, which treats NaN as equal to NaN and
        /// 0.0 as equal to -0.0. So assigning -0.0 over 0.0, or NaN over NaN, is not reported. No
        /// range is checked: negative values or values above 100 are stored.
        /// </summary>
        public double rTxDetDir2029b { get { return private_rTxDetDir2029b; } set { if (value.Equals(private_rTxDetDir2029b) == false) { private_rTxDetDir2029b = value; AjouteHistoriqueModification("private_rTxDetDir2029b"); } } }
        /**
		 * rTxDetInd2029b
		 */
        [BRIDATOAttributRubriqueBdd("LSM_TX_DET_IND_2029B", false, "0", true, false, 1)]
        private double private_rTxDetInd2029b;
        /// <summary>
        /// This is stored independently of rTxDetDir2029b; no rule between the two values is
        /// enforced here.
        /// </summary>
        public double rTxDetInd2029b { get { return private_rTxDetInd2029b; } set { if (value.Equals(private_rTxDetInd2029b) == false) { private_rTxDetInd2029b = value; AjouteHistoriqueModification("private_rTxDetInd2029b"); } } }
        /**
		 * rCreditImpot2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CREDIT_IMPOT_2058CG", false, "0", true, false, 1)]
        private double private_rCreditImpot2058cg;
        /// <summary>
        /// The value is stored exactly as given, without rounding. After storing 0.1 + 0.2, which
        /// is 0.30000000000000004, assigning 0.3 counts as a change.
        /// </summary>
        public double rCreditImpot2058cg { get { return private_rCreditImpot2058cg; } set { if (value.Equals(private_rCreditImpot2058cg) == false) { private_rCreditImpot2058cg = value; AjouteHistoriqueModification("private_rCreditImpot2058cg"); } } }
        /**
		 * rRedImpot2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_RED_IMPOT_2058CG", false, "0", true, false, 1)]
        private double private_rRedImpot2058cg;
        /// <summary>
        /// No sign check is made, so a negative amount is stored as given.
        /// </summary>
        public double rRedImpot2058cg { get { return private_rRedImpot2058cg; } set { if (value.Equals(private_rRedImpot2058cg) == false) { private_rRedImpot2058cg = value; AjouteHistoriqueModification("private_rRedImpot2058cg"); } } }
        /**
		 * rAutresCredits2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_AUTRES_CREDITS_2058CG", false, "0", true, false, 1)]
        private double private_rAutresCredits2058cg;
        /// <summary>
        /// Like the other doubles, this field starts at 0, which matches the attribute's "0"
        /// default.
        /// </summary>
        public double rAutresCredits2058cg { get { return private_rAutresCredits2058cg; } set { if (value.Equals(private_rAutresCredits2058cg) == false) { private_rAutresCredits2058cg = value; AjouteHistoriqueModification("private_rAutresCredits2058cg"); } } }
        /**
		 * rAvoirsFiscaux2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_AVOIRS_FISCAUX_2058CG", false, "0", true, false, 1)]
        private double private_rAvoirsFiscaux2058cg;
        /// <summary>
        /// The setter returns nothing, so a caller cannot tell from the assignment alone whether a
        /// change was recorded.
        /// </summary>
        public double rAvoirsFiscaux2058cg { get { return private_rAvoirsFiscaux2058cg; } set { if (value.Equals(private_rAvoirsFiscaux2058cg) == false) { private_rAvoirsFiscaux2058cg = value; AjouteHistoriqueModification("private_rAvoirsFiscaux2058cg"); } } }
        /**
		 * rCreancesCedees2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CREANCES_CEDEES_2058CG", false, "0", true, false, 1)]
        private double private_rCreancesCedees2058cg;
        /// <summary>
        /// This is stored independently of rCreancesUtilisees2058cg; the setter does not compare
        /// the two values.
        /// </summary>
        public double rCreancesCedees2058cg { get { return private_rCreancesCedees2058cg; } set { if (value.Equals(private_rCreancesCedees2058cg) == false) { private_rCreancesCedees2058cg = value; AjouteHistoriqueModification("private_rCreancesCedees2058cg"); } } }
        /**
		 * rCreancesUtilisees2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CREANCES_UTILISEES_2058CG", false, "0", true, false, 1)]
        private double private_rCreancesUtilisees2058cg;
        /// <summary>
        /// Infinity is accepted and stored like any other double.
        /// </summary>
        public double rCreancesUtilisees2058cg { get { return private_rCreancesUtilisees2058cg; } set { if (value.Equals(private_rCreancesUtilisees2058cg) == false) { private_rCreancesUtilisees2058cg = value; AjouteHistoriqueModification("private_rCreancesUtilisees2058cg"); } } }
        /**
		 * rImmoAlloueesAnt2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_IMMO_ALLOUEES_ANT_2058SG", false, "0", true, false, 1)]
        private double private_rImmoAlloueesAnt2058sg;
        /// <summary>
        /// Each ...Ant property in this group has a counterpart without Ant, here
        /// rImmoAllouees2058sg. The setters keep each pair fully independent.
        /// </summary>
        public double rImmoAlloueesAnt2058sg { get { return private_rImmoAlloueesAnt2058sg; } set { if (value.Equals(private_rImmoAlloueesAnt2058sg) == false) { private_rImmoAlloueesAnt2058sg = value; AjouteHistoriqueModification("private_rImmoAlloueesAnt2058sg"); } } }
        /**
		 * rImmoRecuesAnt2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_IMMO_RECUES_ANT_2058SG", false, "0", true, false, 1)]
        private double private_rImmoRecuesAnt2058sg;
        /// <summary>
        /// Plain compare-and-store; its counterpart without Ant is rImmoRecues2058sg.
        /// </summary>
        public double rImmoRecuesAnt2058sg { get { return private_rImmoRecuesAnt2058sg; } set { if (value.Equals(private_rImmoRecuesAnt2058sg) == false) { private_rImmoRecuesAnt2058sg = value; AjouteHistoriqueModification("private_rImmoRecuesAnt2058sg"); } } }
        /**
		 * rSubCreaDedAnt2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_SUB_CREA_DED_ANT_2058SG", false, "0", true, false, 1)]
        private double private_rSubCreaDedAnt2058sg;
        /// <summary>
        /// Plain compare-and-store; its counterpart without Ant is rSubCreaDed2058sg.
        /// </summary>
        public double rSubCreaDedAnt2058sg { get { return private_rSubCreaDedAnt2058sg; } set { if (value.Equals(private_rSubCreaDedAnt2058sg) == false) { private_rSubCreaDedAnt2058sg = value; AjouteHistoriqueModification("private_rSubCreaDedAnt2058sg"); } } }
        /**
		 * rSubCreaNonDedAnt2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_SUB_CREA_NON_DED_ANT_2058SG", false, "0", true, false, 1)]
        private double private_rSubCreaNonDedAnt2058sg;
        /// <summary>
        /// Plain compare-and-store; its counterpart without Ant is rSubCreaNonDed2058sg.
        /// </summary>
        public double rSubCreaNonDedAnt2058sg { get { return private_rSubCreaNonDedAnt2058sg; } set { if (value.Equals(private_rSubCreaNonDedAnt2058sg) == false) { private_rSubCreaNonDedAnt2058sg = value; AjouteHistoriqueModification("private_rSubCreaNonDedAnt2058sg"); } } }
        /**
		 * rSubCreaRecusAnt2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_SUB_CREA_RECUS_ANT_2058SG", false, "0", true, false, 1)]
        private double private_rSubCreaRecusAnt2058sg;
        /// <summary>
        /// Plain compare-and-store; its counterpart without Ant is rSubCreaRecus2058sg.
        /// </summary>
        public double rSubCreaRecusAnt2058sg { get { return private_rSubCreaRecusAnt2058sg; } set { if (value.Equals(private_rSubCreaRecusAnt2058sg) == false) { private_rSubCreaRecusAnt2058sg = value; AjouteHistoriqueModification("private_rSubCreaRecusAnt2058sg"); } } }
        /**
		 * rImmoAllouees2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_IMMO_ALLOUEES_2058SG", false, "0", true, false, 1)]
        private double private_rImmoAllouees2058sg;
        /// <summary>
        /// Assigning the same amount twice reports a change only the first time.
        /// </summary>
        public double rImmoAllouees2058sg { get { return private_rImmoAllouees2058sg; } set { if (value.Equals(private_rImmoAllouees2058sg) == false) { private_rImmoAllouees2058sg = value; AjouteHistoriqueModification("private_rImmoAllouees2058sg"); } } }
        /**
		 * rImmoRecues2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_IMMO_RECUES_2058SG", false, "0", true, false, 1)]
        private double private_rImmoRecues2058sg;
        /// <summary>
        /// Plain compare-and-store with no range check.
        /// </summary>
        public double rImmoRecues2058sg { get { return private_rImmoRecues2058sg; } set { if (value.Equals(private_rImmoRecues2058sg) == false) { private_rImmoRecues2058sg = value; AjouteHistoriqueModification("private_rImmoRecues2058sg"); } } }
        /**
		 * rSubCreaDed2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_SUB_CREA_DED_2058SG", false, "0", true, false, 1)]
        private double private_rSubCreaDed2058sg;
        /// <summary>
        /// Plain compare-and-store with no range check.
        /// </summary>
        public double rSubCreaDed2058sg { get { return private_rSubCreaDed2058sg; } set { if (value.Equals(private_rSubCreaDed2058sg) == false) { private_rSubCreaDed2058sg = value; AjouteHistoriqueModification("private_rSubCreaDed2058sg"); } } }
        /**
		 * rSubCreaNonDed2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_SUB_CREA_NON_DED_2058SG", false, "0", true, false, 1)]
        private double private_rSubCreaNonDed2058sg;
        /// <summary>
        /// Plain compare-and-store; its column name differs from the Ant column only by the ANT_
        /// segment.
        /// </summary>
        public double rSubCreaNonDed2058sg { get { return private_rSubCreaNonDed2058sg; } set { if (value.Equals(private_rSubCreaNonDed2058sg) == false) { private_rSubCreaNonDed2058sg = value; AjouteHistoriqueModification("private_rSubCreaNonDed2058sg"); } } }
        /**
		 * rSubCreaRecus2058sg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_SUB_CREA_RECUS_2058SG", false, "0", true, false, 1)]
        private double private_rSubCreaRecus2058sg;
        /// <summary>
        /// This is the last of the ten 2058SG columns.
        /// </summary>
        public double rSubCreaRecus2058sg { get { return private_rSubCreaRecus2058sg; } set { if (value.Equals(private_rSubCreaRecus2058sg) == false) { private_rSubCreaRecus2058sg = value; AjouteHistoriqueModification("private_rSubCreaRecus2058sg"); } } }
        /**
		 * rBenefice2058ts
		 */
        [BRIDATOAttributRubriqueBdd("LSM_BENEFICE_2058TS", false, "0", true, false, 1)]
        private double private_rBenefice2058ts;
        /// <summary>
        /// Nothing here ties this value to rDeficit2058ts, so both may hold non-zero amounts at
        /// once.
        /// </summary>
        public double rBenefice2058ts { get { return private_rBenefice2058ts; } set { if (value.Equals(private_rBenefice2058ts) == false) { private_rBenefice2058ts = value; AjouteHistoriqueModification("private_rBenefice2058ts"); } } }
        /**
		 * rDeficit2058ts
		 */
        [BRIDATOAttributRubriqueBdd("LSM_DEFICIT_2058TS", false, "0", true, false, 1)]
        private double private_rDeficit2058ts;
        /// <summary>
        /// This may be positive or negative; no sign is imposed.
        /// </summary>
        public double rDeficit2058ts { get { return private_rDeficit2058ts; } set { if (value.Equals(private_rDeficit2058ts) == false) { private_rDeficit2058ts = value; AjouteHistoriqueModification("private_rDeficit2058ts"); } } }
        /**
		 * rPmValues2058ts
		 */
        [BRIDATOAttributRubriqueBdd("LSM_PM_VALUES_2058TS", false, "0", true, false, 1)]
        private double private_rPmValues2058ts;
        /// <summary>
        /// This is stored separately from the 0_8 and 165 variants declared further down.
        /// </summary>
        public double rPmValues2058ts { get { return private_rPmValues2058ts; } set { if (value.Equals(private_rPmValues2058ts) == false) { private_rPmValues2058ts = value; AjouteHistoriqueModification("private_rPmValues2058ts"); } } }
        /**
		 * bCesseeMembre
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CESSEE_MEMBRE", false, "false", true, false, 1)]
        private bool private_bCesseeMembre;
        /// <summary>
        /// This is the first bool column, with the attribute default "false". The setter uses
        /// bool.Equals, so setting true twice reports the change once.
        /// </summary>
        public bool bCesseeMembre { get { return private_bCesseeMembre; } set { if (value.Equals(private_bCesseeMembre) == false) { private_bCesseeMembre = value; AjouteHistoriqueModification("private_bCesseeMembre"); } } }
        /**
		 * rCreditImpotPv2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CREDIT_IMPOT_PV_2058CG", false, "0", true, false, 1)]
        private double private_rCreditImpotPv2058cg;
        /// <summary>
        /// This is one of three credit doubles that share the 2058CG suffix and sit together here.
        /// </summary>
        public double rCreditImpotPv2058cg { get { return private_rCreditImpotPv2058cg; } set { if (value.Equals(private_rCreditImpotPv2058cg) == false) { private_rCreditImpotPv2058cg = value; AjouteHistoriqueModification("private_rCreditImpotPv2058cg"); } } }
        /**
		 * rCreditImpotFam2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CREDIT_IMPOT_FAM_2058CG", false, "0", true, false, 1)]
        private double private_rCreditImpotFam2058cg;
        /// <summary>
        /// Plain compare-and-store; it is independent of the other 2058CG credits.
        /// </summary>
        public double rCreditImpotFam2058cg { get { return private_rCreditImpotFam2058cg; } set { if (value.Equals(private_rCreditImpotFam2058cg) == false) { private_rCreditImpotFam2058cg = value; AjouteHistoriqueModification("private_rCreditImpotFam2058cg"); } } }
        /**
		 * rCreditImpotApp2058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CREDIT_IMPOT_APP_2058CG", false, "0", true, false, 1)]
        private double private_rCreditImpotApp2058cg;
        /// <summary>
        /// Plain compare-and-store; it is independent of the other 2058CG credits.
        /// </summary>
        public double rCreditImpotApp2058cg { get { return private_rCreditImpotApp2058cg; } set { if (value.Equals(private_rCreditImpotApp2058cg) == false) { private_rCreditImpotApp2058cg = value; AjouteHistoriqueModification("private_rCreditImpotApp2058cg"); } } }
        /**
        * sAutresCreditsNat2058cg
        */
        [BRIDATOAttributRubriqueBdd("LSM_AUTRES_CREDITS_NAT_2058CG", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 32)]
        private string private_sAutresCreditsNat2058cg = "";
        /// <summary>
        /// This is a string column placed among the 2058CG doubles. It uses the string setter with
        /// a 32-character limit, so null becomes "".
        /// </summary>
        public string sAutresCreditsNat2058cg { get { return private_sAutresCreditsNat2058cg; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sAutresCreditsNat2058cg) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 32) value = value.Substring(0, 32); }; private_sAutresCreditsNat2058cg = value; AjouteHistoriqueModification("private_sAutresCreditsNat2058cg"); } } }
        /**
        * sFormJuridique
        */
        [BRIDATOAttributRubriqueBdd("LSM_FORM_JURIDIQUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 5)]
        private string private_sFormJuridique = "";
        /// <summary>
        /// The setter keeps at most 5 characters; "ABCDEFG" becomes "ABCDE".
        /// </summary>
        public string sFormJuridique { get { return private_sFormJuridique; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sFormJuridique) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 5) value = value.Substring(0, 5); }; private_sFormJuridique = value; AjouteHistoriqueModification("private_sFormJuridique"); } } }
        /**
        * sTri
        */
        [BRIDATOAttributRubriqueBdd("LSM_TRI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 1)]
        private string private_sTri = "";
        /// <summary>
        /// This is the narrowest string column: "AB" becomes "A", and null or "" is stored as "".
        /// </summary>
        public string sTri { get { return private_sTri; }  set { if (String.IsNullOrEmpty(value)) value = ""; if (value.Equals(private_sTri) == false) { if (!String.IsNullOrEmpty(value)) { if (value.Length > 1) value = value.Substring(0, 1); }; private_sTri = value; AjouteHistoriqueModification("private_sTri"); } } }
        /**
		 * bPremEx
		 */
        [BRIDATOAttributRubriqueBdd("LSM_PREM_EX", false, "false", true, false, 1)]
        private bool private_bPremEx;
        /// <summary>
        /// Plain bool compare-and-store; it is independent of bPremExNp1.
        /// </summary>
        public bool bPremEx { get { return private_bPremEx; } set { if (value.Equals(private_bPremEx) == false) { private_bPremEx = value; AjouteHistoriqueModification("private_bPremEx"); } } }
        /**
		 * rVentil12058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_VENTIL1_2058CG", false, "0", true, false, 1)]
        private double private_rVentil12058cg;
        /// <summary>
        /// Ventil1 to Ventil3 are three separate doubles; no total across them is checked.
        /// </summary>
        public double rVentil12058cg { get { return private_rVentil12058cg; } set { if (value.Equals(private_rVentil12058cg) == false) { private_rVentil12058cg = value; AjouteHistoriqueModification("private_rVentil12058cg"); } } }
        /**
		 * rVentil22058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_VENTIL2_2058CG", false, "0", true, false, 1)]
        private double private_rVentil22058cg;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rVentil22058cg { get { return private_rVentil22058cg; } set { if (value.Equals(private_rVentil22058cg) == false) { private_rVentil22058cg = value; AjouteHistoriqueModification("private_rVentil22058cg"); } } }
        /**
		 * rVentil32058cg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_VENTIL3_2058CG", false, "0", true, false, 1)]
        private double private_rVentil32058cg;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rVentil32058cg { get { return private_rVentil32058cg; } set { if (value.Equals(private_rVentil32058cg) == false) { private_rVentil32058cg = value; AjouteHistoriqueModification("private_rVentil32058cg"); } } }
        /**
		 * rDueN
		 */
        [BRIDATOAttributRubriqueBdd("LSM_DUE_N", false, "0", true, false, 1)]
        private double private_rDueN;
        /// <summary>
        /// Plain compare-and-store; this class does not relate it to the Imputable or DeduitIs
        /// columns below.
        /// </summary>
        public double rDueN { get { return private_rDueN; } set { if (value.Equals(private_rDueN) == false) { private_rDueN = value; AjouteHistoriqueModification("private_rDueN"); } } }
        /**
		 * rImputableNm1
		 */
        [BRIDATOAttributRubriqueBdd("LSM_IMPUTABLE_NM1", false, "0", true, false, 1)]
        private double private_rImputableNm1;
        /// <summary>
        /// Nm1 to Nm3 are three separate columns; each setter touches only its own field.
        /// </summary>
        public double rImputableNm1 { get { return private_rImputableNm1; } set { if (value.Equals(private_rImputableNm1) == false) { private_rImputableNm1 = value; AjouteHistoriqueModification("private_rImputableNm1"); } } }
        /**
		 * rImputableNm2
		 */
        [BRIDATOAttributRubriqueBdd("LSM_IMPUTABLE_NM2", false, "0", true, false, 1)]
        private double private_rImputableNm2;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rImputableNm2 { get { return private_rImputableNm2; } set { if (value.Equals(private_rImputableNm2) == false) { private_rImputableNm2 = value; AjouteHistoriqueModification("private_rImputableNm2"); } } }
        /**
		 * rImputableNm3
		 */
        [BRIDATOAttributRubriqueBdd("LSM_IMPUTABLE_NM3", false, "0", true, false, 1)]
        private double private_rImputableNm3;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rImputableNm3 { get { return private_rImputableNm3; } set { if (value.Equals(private_rImputableNm3) == false) { private_rImputableNm3 = value; AjouteHistoriqueModification("private_rImputableNm3"); } } }
        /**
		 * rDeduitIsNm1
		 */
        [BRIDATOAttributRubriqueBdd("LSM_DEDUIT_IS_NM1", false, "0", true, false, 1)]
        private double private_rDeduitIsNm1;
        /// <summary>
        /// This is independent of rImputableNm1; a deducted amount larger than the imputable one is
        /// stored without complaint.
        /// </summary>
        public double rDeduitIsNm1 { get { return private_rDeduitIsNm1; } set { if (value.Equals(private_rDeduitIsNm1) == false) { private_rDeduitIsNm1 = value; AjouteHistoriqueModification("private_rDeduitIsNm1"); } } }
        /**
		 * rDeduitIsNm2
		 */
        [BRIDATOAttributRubriqueBdd("LSM_DEDUIT_IS_NM2", false, "0", true, false, 1)]
        private double private_rDeduitIsNm2;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rDeduitIsNm2 { get { return private_rDeduitIsNm2; } set { if (value.Equals(private_rDeduitIsNm2) == false) { private_rDeduitIsNm2 = value; AjouteHistoriqueModification("private_rDeduitIsNm2"); } } }
        /**
		 * rDeduitIsNm3
		 */
        [BRIDATOAttributRubriqueBdd("LSM_DEDUIT_IS_NM3", false, "0", true, false, 1)]
        private double private_rDeduitIsNm3;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rDeduitIsNm3 { get { return private_rDeduitIsNm3; } set { if (value.Equals(private_rDeduitIsNm3) == false) { private_rDeduitIsNm3 = value; AjouteHistoriqueModification("private_rDeduitIsNm3"); } } }
        /**
		 * rPmValues082058ts
		 */
        [BRIDATOAttributRubriqueBdd("LSM_PM_VALUES_0_8_2058TS", false, "0", true, false, 1)]
        private double private_rPmValues082058ts;
        /// <summary>
        /// The column is LSM_PM_VALUES_0_8_2058TS; the property name drops the underscore between 0
        /// and 8.
        /// </summary>
        public double rPmValues082058ts { get { return private_rPmValues082058ts; } set { if (value.Equals(private_rPmValues082058ts) == false) { private_rPmValues082058ts = value; AjouteHistoriqueModification("private_rPmValues082058ts"); } } }
        /**
		 *dDebEx
		 */
        [BRIDATOAttributRubriqueBdd("LSM_DEB_EX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 8)]
        private DateTime private_dDebEx;
        /// <summary>
        /// This is the first DateTime column. Its attribute's last argument is 8, but the setter
        /// does no cutting or formatting. A new record holds DateTime.MinValue. DateTime.Equals
        /// compares ticks only, so assigning the same instant with a different Kind is not
        /// reported.
        /// </summary>
        public DateTime dDebEx { get { return private_dDebEx; } set { if (value.Equals(private_dDebEx) == false) { private_dDebEx = value; AjouteHistoriqueModification("private_dDebEx"); } } }
        /**
		* dFinEx
		*/
        [BRIDATOAttributRubriqueBdd("LSM_FIN_EX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 8)]
        private DateTime private_dFinEx;
        /// <summary>
        /// No check keeps this after dDebEx, and either date may be set first.
        /// </summary>
        public DateTime dFinEx { get { return private_dFinEx; } set { if (value.Equals(private_dFinEx) == false) { private_dFinEx = value; AjouteHistoriqueModification("private_dFinEx"); } } }
        /**
		 * rPmValues1652058ts
		 */
        [BRIDATOAttributRubriqueBdd("LSM_PM_VALUES_165_2058TS", false, "0", true, false, 1)]
        private double private_rPmValues1652058ts;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rPmValues1652058ts { get { return private_rPmValues1652058ts; } set { if (value.Equals(private_rPmValues1652058ts) == false) { private_rPmValues1652058ts = value; AjouteHistoriqueModification("private_rPmValues1652058ts"); } } }
        /**
		 * rPmValuesAutres1652058ts
		 */
        [BRIDATOAttributRubriqueBdd("LSM_PM_VALUES_AUTRES_165_2058TS", false, "0", true, false, 1)]
        private double private_rPmValuesAutres1652058ts;
        /// <summary>
        /// Plain compare-and-store; it is independent of rPmValues1652058ts.
        /// </summary>
        public double rPmValuesAutres1652058ts { get { return private_rPmValuesAutres1652058ts; } set { if (value.Equals(private_rPmValuesAutres1652058ts) == false) { private_rPmValuesAutres1652058ts = value; AjouteHistoriqueModification("private_rPmValuesAutres1652058ts"); } } }
        /**
		 * rCa2058rg
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CA_2058RG", false, "0", true, false, 1)]
        private double private_rCa2058rg;
        /// <summary>
        /// Plain compare-and-store with no range check.
        /// </summary>
        public double rCa2058rg { get { return private_rCa2058rg; } set { if (value.Equals(private_rCa2058rg) == false) { private_rCa2058rg = value; AjouteHistoriqueModification("private_rCa2058rg"); } } }
        /**
		 * bTmpSocInter2029b
		 */
        [BRIDATOAttributRubriqueBdd("TMP_LSM_SOC_INTER_2029B", false, "false", true, false, 1)]
        private bool private_bTmpSocInter2029b;
        /// <summary>
        /// The column name starts with TMP_LSM_; this is one of the two columns in the class with
        /// that prefix.
        /// </summary>
        public bool bTmpSocInter2029b { get { return private_bTmpSocInter2029b; } set { if (value.Equals(private_bTmpSocInter2029b) == false) { private_bTmpSocInter2029b = value; AjouteHistoriqueModification("private_bTmpSocInter2029b"); } } }
        /**
		 * bTmpSocInter2029bbis
		 */
        [BRIDATOAttributRubriqueBdd("TMP_LSM_SOC_INTER_2029BBIS", false, "false", true, false, 1)]
        private bool private_bTmpSocInter2029bbis;
        /// <summary>
        /// This is the other TMP_LSM_ column and is stored independently of bTmpSocInter2029b.
        /// </summary>
        public bool bTmpSocInter2029bbis { get { return private_bTmpSocInter2029bbis; } set { if (value.Equals(private_bTmpSocInter2029bbis) == false) { private_bTmpSocInter2029bbis = value; AjouteHistoriqueModification("private_bTmpSocInter2029bbis"); } } }
        /**
		 * bCesseeMembreNp1
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CESSEE_MEMBRE_NP1", false, "false", true, false, 1)]
        private bool private_bCesseeMembreNp1;
        /// <summary>
        /// This is separate from bCesseeMembre; setting one never changes the other.
        /// </summary>
        public bool bCesseeMembreNp1 { get { return private_bCesseeMembreNp1; } set { if (value.Equals(private_bCesseeMembreNp1) == false) { private_bCesseeMembreNp1 = value; AjouteHistoriqueModification("private_bCesseeMembreNp1"); } } }
        /**
		 * bPremExNp1
		 */
        [BRIDATOAttributRubriqueBdd("LSM_PREM_EX_NP1", false, "false", true, false, 1)]
        private bool private_bPremExNp1;
        /// <summary>
        /// This is separate from bPremEx.
        /// </summary>
        public bool bPremExNp1 { get { return private_bPremExNp1; } set { if (value.Equals(private_bPremExNp1) == false) { private_bPremExNp1 = value; AjouteHistoriqueModification("private_bPremExNp1"); } } }
        /**
		 * rTxDetDir2029bbis
		 */
        [BRIDATOAttributRubriqueBdd("LSM_TX_DET_DIR_2029BBIS", false, "0", true, false, 1)]
        private double private_rTxDetDir2029bbis;
        /// <summary>
        /// Plain compare-and-store; it is independent of rTxDetDir2029b.
        /// </summary>
        public double rTxDetDir2029bbis { get { return private_rTxDetDir2029bbis; } set { if (value.Equals(private_rTxDetDir2029bbis) == false) { private_rTxDetDir2029bbis = value; AjouteHistoriqueModification("private_rTxDetDir2029bbis"); } } }
        /**
		 * rTxDetInd2029bbis
		 */
        [BRIDATOAttributRubriqueBdd("LSM_TX_DET_IND_2029BBIS", false, "0", true, false, 1)]
        private double private_rTxDetInd2029bbis;
        /// <summary>
        /// Plain compare-and-store; it is independent of rTxDetInd2029b.
        /// </summary>
        public double rTxDetInd2029bbis { get { return private_rTxDetInd2029bbis; } set { if (value.Equals(private_rTxDetInd2029bbis) == false) { private_rTxDetInd2029bbis = value; AjouteHistoriqueModification("private_rTxDetInd2029bbis"); } } }
        /**
		 *dDateSortie2058ifa
		 */
        [BRIDATOAttributRubriqueBdd("LSM_DATE_SORTIE_2058IFA", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.zero, true, false, 1, 8)]
        private DateTime private_dDateSortie2058ifa;
        /// <summary>
        /// A new record holds DateTime.MinValue until this is assigned. The attribute's last
        /// argument is 8, as for the other dates.
        /// </summary>
        public DateTime dDateSortie2058ifa { get { return private_dDateSortie2058ifa; } set { if (value.Equals(private_dDateSortie2058ifa) == false) { private_dDateSortie2058ifa = value; AjouteHistoriqueModification("private_dDateSortie2058ifa"); } } }
        /**
		 * rCol12902
		 */
        [BRIDATOAttributRubriqueBdd("LSM_COL1_2902", false, "0", true, false, 1)]
        private double private_rCol12902;
        /// <summary>
        /// Col1 to Col5 are five separate doubles; no total across them is computed or checked.
        /// </summary>
        public double rCol12902 { get { return private_rCol12902; } set { if (value.Equals(private_rCol12902) == false) { private_rCol12902 = value; AjouteHistoriqueModification("private_rCol12902"); } } }
        /**
		 * rCol22902
		 */
        [BRIDATOAttributRubriqueBdd("LSM_COL2_2902", false, "0", true, false, 1)]
        private double private_rCol22902;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rCol22902 { get { return private_rCol22902; } set { if (value.Equals(private_rCol22902) == false) { private_rCol22902 = value; AjouteHistoriqueModification("private_rCol22902"); } } }
        /**
		 * rCol32902
		 */
        [BRIDATOAttributRubriqueBdd("LSM_COL3_2902", false, "0", true, false, 1)]
        private double private_rCol32902;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rCol32902 { get { return private_rCol32902; } set { if (value.Equals(private_rCol32902) == false) { private_rCol32902 = value; AjouteHistoriqueModification("private_rCol32902"); } } }
        /**
		 * rCol42902
		 */
        [BRIDATOAttributRubriqueBdd("LSM_COL4_2902", false, "0", true, false, 1)]
        private double private_rCol42902;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rCol42902 { get { return private_rCol42902; } set { if (value.Equals(private_rCol42902) == false) { private_rCol42902 = value; AjouteHistoriqueModification("private_rCol42902"); } } }
        /**
		 * rCol52902
		 */
        [BRIDATOAttributRubriqueBdd("LSM_COL5_2902", false, "0", true, false, 1)]
        private double private_rCol52902;
        /// <summary>
        /// This is the last of the five 2902 columns.
        /// </summary>
        public double rCol52902 { get { return private_rCol52902; } set { if (value.Equals(private_rCol52902) == false) { private_rCol52902 = value; AjouteHistoriqueModification("private_rCol52902"); } } }
        /**
		 * rCreditImpotCompetEmploi
		 */
        [BRIDATOAttributRubriqueBdd("LSM_CREDIT_IMPOT_COMPET_EMPLOI", false, "0", true, false, 1)]
        private double private_rCreditImpotCompetEmploi;
        /// <summary>
        /// Unlike most neighbouring doubles, this column name carries no form suffix.
        /// </summary>
        public double rCreditImpotCompetEmploi { get { return private_rCreditImpotCompetEmploi; } set { if (value.Equals(private_rCreditImpotCompetEmploi) == false) { private_rCreditImpotCompetEmploi = value; AjouteHistoriqueModification("private_rCreditImpotCompetEmploi"); } } }
        /**
		 * iLsm2029binfossoc
		 */
        [BRIDATOAttributRubriqueBdd("LSM_2029B_INFOS_SOC", false, "0", true, false, 1)]
        private int private_iLsm2029binfossoc;
        /// <summary>
        /// This is an int column with the string default "0"; any int, including negatives, is
        /// stored.
        /// </summary>
        public int iLsm2029binfossoc { get { return private_iLsm2029binfossoc; } set { if (value.Equals(private_iLsm2029binfossoc) == false) { private_iLsm2029binfossoc = value; AjouteHistoriqueModification("private_iLsm2029binfossoc"); } } }
        /**
		 * iLsm2029bbisinfossoc
		 */
        [BRIDATOAttributRubriqueBdd("LSM_2029BBIS_INFOS_SOC", false, "0", true, false, 1)]
        private int private_iLsm2029bbisinfossoc;
        /// <summary>
        /// Plain int compare-and-store; it is independent of iLsm2029binfossoc.
        /// </summary>
        public int iLsm2029bbisinfossoc { get { return private_iLsm2029bbisinfossoc; } set { if (value.Equals(private_iLsm2029bbisinfossoc) == false) { private_iLsm2029bbisinfossoc = value; AjouteHistoriqueModification("private_iLsm2029bbisinfossoc"); } } }
        /**
		* rImpEtr2029bbis
		*/
        [BRIDATOAttributRubriqueBdd("LSM_IMP_ETR_2029BBIS", false, "0", true, false, 1)]
        private double private_rImpEtr2029bbis;
        /// <summary>
        /// Plain compare-and-store.
        /// </summary>
        public double rImpEtr2029bbis { get { return private_rImpEtr2029bbis; } set { if (value.Equals(private_rImpEtr2029bbis) == false) { private_rImpEtr2029bbis = value; AjouteHistoriqueModification("private_rImpEtr2029bbis"); } } }
        /**
		* bRaz2257
		*/
        [BRIDATOAttributRubriqueBdd("LSM_RAZ_2257", false, "false", true, false, 1)]
        private bool private_bRaz2257;
        /// <summary>
        /// Plain bool compare-and-store.
        /// </summary>
        public bool bRaz2257 { get { return private_bRaz2257; } set { if (value.Equals(private_bRaz2257) == false) { private_bRaz2257 = value; AjouteHistoriqueModification("private_bRaz2257"); } } }
        /**
		* bRaz2258
		*/
        [BRIDATOAttributRubriqueBdd("LSM_RAZ_2258", false, "false", true, false, 1)]
        private bool private_bRaz2258;
        /// <summary>
        /// Plain bool compare-and-store; it is independent of bRaz2257.
        /// </summary>
        public bool bRaz2258 { get { return private_bRaz2258; } set { if (value.Equals(private_bRaz2258) == false) { private_bRaz2258 = value; AjouteHistoriqueModification("private_bRaz2258"); } } }
        /// <summary>
        /// This override names the table class paired with this record. It returns a Type, not an
        /// instance, so no table object is built by the call. If BRIDATOTableListe_societe_membre
        /// is renamed, this line must change with it.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableListe_societe_membre);
        }


        /// <summary>
        /// This returns only the iId backing field as text, so a record with iId 42 gives "42". Two
        /// records with the same iId print identically whatever their other columns hold.
        /// </summary>
        public override String ToString()
        {
            return private_iId.ToString();
        }

    }
}
