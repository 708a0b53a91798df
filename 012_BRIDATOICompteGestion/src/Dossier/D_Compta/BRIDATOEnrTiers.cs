/*
 * Maps one row of the TIERS table to a record object. Each private field carries an attribute
 * naming its column, and each public property guards writes to that field. Every string setter
 * turns null or empty input into "", skips values equal to the stored one, cuts longer input to
 * the length given as the attribute's last argument, stores it, and then reports the backing
 * field's name through the inherited AjouteHistoriqueModification. The two int setters skip
 * unchanged values and report the same way, without normalizing or cutting. getTypeBRIDATOTable
 * pairs the record with BRIDATOTableTiers, and ToString shows only the iId value.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Table-level mapping for the whole class; every column attribute below is declared inside
    /// this TIERS mapping.
    /// </summary>
    [BRIDATOAttributTableBdd("TIERS", false, false)]
    public class BRIDATOEnrTiers : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// The parameterless constructor leaves every string field at its "" initializer and both
        /// int fields at 0, so a freshly built record never exposes a null string.
        /// </summary>
        public BRIDATOEnrTiers() { }

        /// <summary>
        /// TIER_CODE is the only column in this class whose second attribute argument is true. Its
        /// last argument is 0, as for the other int column, and its setter does no cutting.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 0)]
		private int private_iId;
        /// <summary>
        /// iId is also the only value ToString prints: an iId of 42 displays as "42".
        /// </summary>
        public int iId
        {
            get { return this.private_iId; }
            set
            {
                // Assigning the value already held returns without recording anything, so
                // reassigning an unchanged id leaves the modification history as it was.
                if (value != this.private_iId)
                {
                    this.private_iId = value;

                    // The string passed is the backing field's name, not the property's name.
                    // Every setter in this class follows that convention, so a renamed field needs
                    // its string changed to match.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        /// <summary>
        /// The final attribute argument, 30, equals the cut length used in the setter below. Every
        /// string column in this class keeps these two numbers equal, so change them together.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_RS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 30)]
		private string private_sRs = "";
        public string sRs
        {
            get { return this.private_sRs; }
            set
            {
                // Null and empty both become "", so the getter never returns null, and assigning
                // null over a stored "" counts as no change and records nothing.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison runs on the input before it is cut; cutting happens only once a
                // difference has been found.
                if (value != this.private_sRs)
                {
                    // Worked example: a 35-character name passes the length test and keeps
                    // characters 0 to 29, so exactly 30 characters are stored. A 30-character name
                    // is kept whole.
                    if (!String.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);
                    this.private_sRs = value;

                    // The history call runs only after the field already holds the new value.
                    AjouteHistoriqueModification("private_sRs");
                }
            }
        }

        /// <summary>
        /// The length limit here is 4, the shortest of the address columns.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_NUM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 4)]
		private string private_sNumVoie = "";
        public string sNumVoie
        {
            get { return this.private_sNumVoie; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNumVoie)
                {
                    // An input such as "12 bis" (6 characters) is stored as "12 b". Only length is
                    // enforced; no content check is made.
                    if (!String.IsNullOrEmpty(value) && value.Length > 4)
                        value = value.Substring(0, 4);
                    this.private_sNumVoie = value;

                    AjouteHistoriqueModification("private_sNumVoie");
                }
            }
        }

        /// <summary>
        /// The limit is 27, the same as sBureau further down.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_NAT_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 27)]
		private string private_sNatVoie = "";
        public string sNatVoie
        {
            get { return this.private_sNatVoie; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNatVoie)
                {
                    // A 40-character value keeps its first 27 characters; anything shorter is
                    // stored unchanged.
                    if (!String.IsNullOrEmpty(value) && value.Length > 27)
                        value = value.Substring(0, 27);
                    this.private_sNatVoie = value;

                    AjouteHistoriqueModification("private_sNatVoie");
                }
            }
        }

        /// <summary>
        /// The limit is 32, shared with sCplt and sRef.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_HAMEAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 32)]
		private string private_sHameau = "";
        public string sHameau
        {
            get { return this.private_sHameau; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sHameau)
                {
                    // A 33-character input loses only its last character.
                    if (!String.IsNullOrEmpty(value) && value.Length > 32)
                        value = value.Substring(0, 32);
                    this.private_sHameau = value;

                    AjouteHistoriqueModification("private_sHameau");
                }
            }
        }

        /// <summary>
        /// The limit is 32, the same as sHameau.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_CPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 32)]
		private string private_sCplt = "";
        public string sCplt
        {
            get { return this.private_sCplt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCplt)
                {
                    // Input of up to 32 characters is stored as given; longer input keeps its
                    // first 32.
                    if (!String.IsNullOrEmpty(value) && value.Length > 32)
                        value = value.Substring(0, 32);
                    this.private_sCplt = value;

                    AjouteHistoriqueModification("private_sCplt");
                }
            }
        }

        /// <summary>
        /// The limit is 5 characters, shared with sInsee, sNic and sApe.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_POSTAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 5)]
		private string private_sPostal = "";
        public string sPostal
        {
            get { return this.private_sPostal; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPostal)
                {
                    // An input of "750011" is cut to "75001". Shorter codes are kept as given,
                    // with no padding and no format check.
                    if (!String.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    this.private_sPostal = value;

                    AjouteHistoriqueModification("private_sPostal");
                }
            }
        }

        /// <summary>
        /// The limit is 27.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_BUREAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 27)]
		private string private_sBureau = "";
        public string sBureau
        {
            get { return this.private_sBureau; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sBureau)
                {
                    // A value of 27 characters or fewer is stored unchanged; longer values are cut
                    // to 27.
                    if (!String.IsNullOrEmpty(value) && value.Length > 27)
                        value = value.Substring(0, 27);
                    this.private_sBureau = value;

                    AjouteHistoriqueModification("private_sBureau");
                }
            }
        }

        /// <summary>
        /// The limit is 20, shared with sFax.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_TEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 20)]
		private string private_sTel = "";
        public string sTel
        {
            get { return this.private_sTel; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sTel)
                {
                    // Only the length is limited: spaces, dots and a leading + are kept and count
                    // toward the 20 characters, so "+33 1 23 45 67 89 00" (20 characters) fits
                    // exactly.
                    if (!String.IsNullOrEmpty(value) && value.Length > 20)
                        value = value.Substring(0, 20);
                    this.private_sTel = value;

                    AjouteHistoriqueModification("private_sTel");
                }
            }
        }

        /// <summary>
        /// The limit is 20, the same as sTel.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 20)]
		private string private_sFax = "";
        public string sFax
        {
            get { return this.private_sFax; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFax)
                {
                    // Same rule as sTel: a 25-character number keeps its first 20 characters.
                    if (!String.IsNullOrEmpty(value) && value.Length > 20)
                        value = value.Substring(0, 20);
                    this.private_sFax = value;

                    AjouteHistoriqueModification("private_sFax");
                }
            }
        }

        /// <summary>
        /// The limit is 5.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_INSEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 5)]
		private string private_sInsee = "";
        public string sInsee
        {
            get { return this.private_sInsee; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sInsee)
                {
                    // A 6-character input keeps characters 0 to 4; no digit check is made.
                    if (!String.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    this.private_sInsee = value;

                    AjouteHistoriqueModification("private_sInsee");
                }
            }
        }

        /// <summary>
        /// The limit is 9.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_SIREN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 9)]
		private string private_sSiren = "";
        public string sSiren
        {
            get { return this.private_sSiren; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sSiren)
                {
                    // A 14-character input keeps only its first 9 characters, and the dropped part
                    // is not kept anywhere else by this setter.
                    if (!String.IsNullOrEmpty(value) && value.Length > 9)
                        value = value.Substring(0, 9);
                    this.private_sSiren = value;

                    AjouteHistoriqueModification("private_sSiren");
                }
            }
        }

        /// <summary>
        /// The limit is 5.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_NIC", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 5)]
		private string private_sNic = "";
        public string sNic
        {
            get { return this.private_sNic; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sNic)
                {
                    // Input longer than 5 characters is cut to 5; shorter input is stored as
                    // given.
                    if (!String.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    this.private_sNic = value;

                    AjouteHistoriqueModification("private_sNic");
                }
            }
        }

        /// <summary>
        /// The limit is 5.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_APE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 5)]
		private string private_sApe = "";
        public string sApe
        {
            get { return this.private_sApe; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sApe)
                {
                    // A 6-character value such as "1234AB" becomes "1234A".
                    if (!String.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    this.private_sApe = value;

                    AjouteHistoriqueModification("private_sApe");
                }
            }
        }

        /// <summary>
        /// The limit is 17.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_CEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 17)]
		private string private_sCee = "";
        public string sCee
        {
            get { return this.private_sCee; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCee)
                {
                    // Input of up to 17 characters is stored as given; longer input keeps its
                    // first 17.
                    if (!String.IsNullOrEmpty(value) && value.Length > 17)
                        value = value.Substring(0, 17);
                    this.private_sCee = value;

                    AjouteHistoriqueModification("private_sCee");
                }
            }
        }

        /// <summary>
        /// The limit is 15.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_FRP", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 15)]
		private string private_sFrp = "";
        public string sFrp
        {
            get { return this.private_sFrp; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sFrp)
                {
                    // A 16-character value loses its final character.
                    if (!String.IsNullOrEmpty(value) && value.Length > 15)
                        value = value.Substring(0, 15);
                    this.private_sFrp = value;

                    AjouteHistoriqueModification("private_sFrp");
                }
            }
        }

        /// <summary>
        /// The limit is 2, shared with sPays.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_CDI", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 2)]
		private string private_sCdi = "";
        public string sCdi
        {
            get { return this.private_sCdi; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCdi)
                {
                    // "123" becomes "12"; a single character is stored unchanged.
                    if (!String.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    this.private_sCdi = value;

                    AjouteHistoriqueModification("private_sCdi");
                }
            }
        }

        /// <summary>
        /// The limit is 32.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_REF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 32)]
		private string private_sRef = "";
        public string sRef
        {
            get { return this.private_sRef; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRef)
                {
                    // Input of up to 32 characters is stored whole; anything longer keeps its
                    // first 32.
                    if (!String.IsNullOrEmpty(value) && value.Length > 32)
                        value = value.Substring(0, 32);
                    this.private_sRef = value;

                    AjouteHistoriqueModification("private_sRef");
                }
            }
        }

        /// <summary>
        /// Unlike the other string columns, the third attribute argument here is "R" rather than
        /// STRNULL, while the field itself still starts as "". A newly constructed record therefore
        /// holds "" in sRegl until it is set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_REGL", false, "R", true, false, 1, 1)]
		private string private_sRegl = "";
        public string sRegl
        {
            get { return this.private_sRegl; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sRegl)
                {
                    // With a limit of 1, "RC" becomes "R". Any non-empty input keeps only its
                    // first character.
                    if (!String.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    this.private_sRegl = value;

                    AjouteHistoriqueModification("private_sRegl");
                }
            }
        }

        /// <summary>
        /// BQE_CODE also carries "0" rather than STRNULL as its third argument. Like iId, it is an
        /// int with a length argument of 0, and its field starts at 0.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_CODE", false, "0", true, false, 1, 0)]
        private int private_iBqeCode;
        public int iBqeCode
        {
            get { return this.private_iBqeCode; }
            set
            {
                // Only a different value is stored and recorded; setting 0 on a new record records
                // nothing.
                if (value != this.private_iBqeCode)
                {
                    this.private_iBqeCode = value;

                    AjouteHistoriqueModification("private_iBqeCode");
                }
            }
        }

        /// <summary>
        /// The limit is 13.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 13)]
		private string private_sCptCode = "";
        public string sCptCode
        {
            get { return this.private_sCptCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptCode)
                {
                    // A 15-character account code keeps its first 13 characters; no other check is
                    // made.
                    if (!String.IsNullOrEmpty(value) && value.Length > 13)
                        value = value.Substring(0, 13);
                    this.private_sCptCode = value;

                    AjouteHistoriqueModification("private_sCptCode");
                }
            }
        }

        /// <summary>
        /// The limit is 48.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_PROFESSION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 48)]
		private string private_sProfession = "";
        public string sProfession
        {
            get { return this.private_sProfession; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sProfession)
                {
                    // A 50-character value keeps characters 0 to 47.
                    if (!String.IsNullOrEmpty(value) && value.Length > 48)
                        value = value.Substring(0, 48);
                    this.private_sProfession = value;

                    AjouteHistoriqueModification("private_sProfession");
                }
            }
        }

        /// <summary>
        /// The limit is 30, the same as sRs and sTitre.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_PRENOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 30)]
		private string private_sPrenom = "";
        public string sPrenom
        {
            get { return this.private_sPrenom; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPrenom)
                {
                    // Input of up to 30 characters is stored as given; longer input keeps its
                    // first 30.
                    if (!String.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);
                    this.private_sPrenom = value;

                    AjouteHistoriqueModification("private_sPrenom");
                }
            }
        }

        /// <summary>
        /// The limit is 100, the widest column in this class.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_ADR_EMAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 100)]
		private string private_sAdrEmail = "";
        public string sAdrEmail
        {
            get { return this.private_sAdrEmail; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAdrEmail)
                {
                    // Only the 100-character cut is applied; the address format is not validated.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100)
                        value = value.Substring(0, 100);
                    this.private_sAdrEmail = value;

                    AjouteHistoriqueModification("private_sAdrEmail");
                }
            }
        }

        /// <summary>
        /// The limit is 2.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_PAYS", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 2)]
		private string private_sPays = "";
        public string sPays
        {
            get { return this.private_sPays; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPays)
                {
                    // A 3-character value such as "FRA" is stored as "FR".
                    if (!String.IsNullOrEmpty(value) && value.Length > 2)
                        value = value.Substring(0, 2);
                    this.private_sPays = value;

                    AjouteHistoriqueModification("private_sPays");
                }
            }
        }

        /// <summary>
        /// The limit is 50.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_ZONE_OCR", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 50)]
		private string private_sZoneOcr = "";
        public string sZoneOcr
        {
            get { return this.private_sZoneOcr; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sZoneOcr)
                {
                    // Input of up to 50 characters is stored whole; longer input keeps its first
                    // 50.
                    if (!String.IsNullOrEmpty(value) && value.Length > 50)
                        value = value.Substring(0, 50);
                    this.private_sZoneOcr = value;

                    AjouteHistoriqueModification("private_sZoneOcr");
                }
            }
        }

        /// <summary>
        /// The limit is 30.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_TITRE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.STRNULL, true, false, 1, 30)]
		private string private_sTitre = "";
        public string sTitre
        {
            get { return this.private_sTitre; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sTitre)
                {
                    // A 31-character title loses its last character.
                    if (!String.IsNullOrEmpty(value) && value.Length > 30)
                        value = value.Substring(0, 30);
                    this.private_sTitre = value;

                    AjouteHistoriqueModification("private_sTitre");
                }
            }
        }

        /// <summary>
        /// Pairs this record type with its table class. This is the reverse of the pairing that
        /// BRIDATOTableTva expresses through getTypeEnregistrement for its own record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTiers);
        }

        /// <summary>
        /// Only the id is shown, so two records with the same iId but different fields print
        /// identically, and a freshly constructed record prints "0".
        /// </summary>
        public override string ToString()
        {
            return $"{this.iId.ToString()}";
        }
    }
}
