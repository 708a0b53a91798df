/*
 * Holds one row of the BANQUE table as private fields, each tagged with a column attribute, and
 * exposes them through properties whose setters clean the value before storing it. Each string
 * setter turns null into an empty string, skips a value equal to the stored one, cuts the text to
 * the length given as the last attribute argument, then calls AjouteHistoriqueModification with
 * the backing field's name. The int and date setters do only the equality check and that call.
 * getTypeBRIDATOTable ties the record to BRIDATOTableBanque, whose CopieEntiteToEnr pushes every
 * entity value through these setters and whose CopieEnrToEntite reads them back through the
 * getters.
 */
using System;

using BRIDATO.SQL;

using BRIDATO.ICompte.Gestion.Extension;


namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    ///  Gestionnaire et représentation d'un enregistrement de la table data : data[0].BANQUE.
    /// </summary>
    [BRIDATOAttributTableBdd("BANQUE", false, false)]
    public class BRIDATOEnrBanque : BRIDATOEnr
    {
        /// <summary>
        /// BQE_CODE backs iId, which BRIDATOTableBanque passes to SelectUnEnregistrement and builds
        /// its delete condition on in DeleteEnregistrement(int). It is the only column here whose
        /// second attribute argument is true. Its starting value 0 is what that table's EntiteToEnr
        /// reads as a new record instead of one to look up.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 0)]
        private int private_iId = 0;
        /// <summary>
        /// Tier cible
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TIER_CODE", false, "0", true, false, 1, 0)]
        private int private_iTierCode = 0;
        /// <summary>
        /// Both date columns start at DateTime.MinValue and carry 8 as the last attribute argument.
        /// Their setters do no truncation or range check, so any DateTime, MinValue included, is
        /// stored as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_DATE_RUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 8)]
        private DateTime private_dDateRum = DateTime.MinValue;
        [BRIDATOAttributRubriqueBdd("BQE_DATE_FRST", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 8)]
        private DateTime private_dDateFrst = DateTime.MinValue;
        /// <summary>
        /// Libellé
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 50)]
        private string private_sLib = "";
        /// <summary>
        /// Domiciliation
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_DOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 24)]
        private string private_sDom = "";
        /// <summary>
        /// Code établissement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_ETAB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 5)]
        private string private_sEtab = "";
        /// <summary>
        /// Code guichet
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_GUICHET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 5)]
        private string private_sGuichet = "";
        /// <summary>
        /// No de compte
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_CPT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 11)]
        private string private_sCpt = "";
        /// <summary>
        /// R=Remise, P=Paiement, A=Remise et Paiement
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_REGL", false, "R", true, false, 1, 1)]
        private string private_sRegl = "";
        /// <summary>
        /// No de voie
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_NUM_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 4)]
        private string private_sNumVoie = "";
        /// <summary>
        /// Nature de la voie
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_NAT_VOIE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 32)]
        private string private_sNatVoie = "";
        /// <summary>
        /// Hameau
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_HAMEAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 32)]
        private string private_sHameau = "";
        /// <summary>
        /// Complément d'adresse
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_CPLT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 32)]
        private string private_sCplt = "";
        /// <summary>
        /// Code postal
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_POSTAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 5)]
        private string private_sPostal = "";
        /// <summary>
        /// Bureau distributeur
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_BUREAU", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 32)]
        private string private_sBureau = "";
        /// <summary>
        /// Code international de numéro de compte
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_IBAN", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 50)]
        private string private_sIban = "";
        /// <summary>
        /// Code international d'identification de banque
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_SWIFT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 16)]
        private string private_sSwift = "";
        /// <summary>
        /// BQE_RUM has no summary. Its last attribute argument, 35, is the length at which sRum
        /// truncates, so a 40-character value keeps only its first 35 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("BQE_RUM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQL_None, true, false, 1, 35)]
        private string private_sRum = "";

        /// <summary>
        /// Banque record object
        /// </summary>
        public BRIDATOEnrBanque()
        {
        }

        /// <summary>
        ///  Retourne le type de la table associée.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // Returns only the Type, not a table instance. BRIDATOTableBanque names this class
            // back in getTypeEnregistrement, so each of the two types points at the other.
            return typeof(BRIDATOTableBanque);
        }

        /// <summary>
        /// Transform object in sql string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only the id is written out. A record whose iId was never set renders as "0", and two
            // records with the same iId render identically whatever their other fields hold.
            return private_iId.ToString();
        }

       /// <summary>
       ///  Champ : BanqueId ()
       /// Id de la BANQUE
       /// </summary>
        public int iId
        {
            get { return private_iId; }
            set
            {
                // There is no range check, so negative ids are stored too. In
                // BRIDATOTableBanque.EntiteToEnr, an entity id of 0 yields a fresh record. An id
                // above 0 with no matching row throws, while a negative id with no matching row
                // falls through to a fresh record.
                if (value != private_iId)
                {
                    private_iId = value;
                    // The string is the private field's name rather than the property's, matching
                    // the field that carries the column attribute. Every setter in this class
                    // follows that pattern, so a field rename must change this literal as well.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }
       /// <summary>
       ///  Champ : Lib (System.String)
       /// Lib.
       /// </summary>
        public string sLib
        {
            get { return private_sLib; }
            set
            {
                // Null and empty both become "" here, so null never reaches the field. Assigning
                // null to a field that already holds "" counts as no change and triggers no
                // AjouteHistoriqueModification call.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison uses the untruncated value. If the stored text is the first 50
                // characters of a longer incoming string, the two still differ, so the same text
                // is stored again together with another AjouteHistoriqueModification call.
                if (value != private_sLib)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 50)
                    {
                        // Keeps the first 50 characters, matching the last argument of the BQE_LIB
                        // attribute; for example, a 60-character label is cut to 50.
                        value = value.Substring(0,50);
                    }
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }
       /// <summary>
       ///  Champ : Dom (System.String)
       /// Domiciliation.
       /// </summary>
        public string sDom
        {
            get { return private_sDom; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sDom)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 24)
                    {
                        // Domiciliation is capped at 24, so a 30-character value keeps only its
                        // characters at indexes 0 to 23.
                        value = value.Substring(0,24);
                    }
                    private_sDom = value;
                    AjouteHistoriqueModification("private_sDom");
                }
            }
        }
       /// <summary>
       ///  Champ : Etab (System.String)
       /// Code établissement.
       /// </summary>
        public string sEtab
        {
            get { return private_sEtab; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEtab)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        // For example, "1234567" becomes "12345". No padding is applied, so "12"
                        // stays two characters long.
                        value = value.Substring(0,5);
                    }
                    private_sEtab = value;
                    AjouteHistoriqueModification("private_sEtab");
                }
            }
        }
       /// <summary>
       ///  Champ : Guichet (System.String)
       /// Code guichet.
       /// </summary>
        public string sGuichet
        {
            get { return private_sGuichet; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sGuichet)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        // Same 5-character cap as sEtab. Shorter values are stored unpadded and
                        // their content is not checked.
                        value = value.Substring(0,5);
                    }
                    private_sGuichet = value;
                    AjouteHistoriqueModification("private_sGuichet");
                }
            }
        }
       /// <summary>
       ///  Champ : Cpt (System.String)
       /// No de compte.
       /// </summary>
        public string sCpt
        {
            get { return private_sCpt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sCpt)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 11)
                    {
                        // An account number longer than 11 characters keeps its first 11, so
                        // "12345678901234" becomes "12345678901". The content is not checked for
                        // digits.
                        value = value.Substring(0,11);
                    }
                    private_sCpt = value;
                    AjouteHistoriqueModification("private_sCpt");
                }
            }
        }
       /// <summary>
       ///  Champ : Regl (System.String)
       /// R=Remise, P=Paiement, A=Remise et Paiement.
       /// </summary>
        public string sRegl
        {
            get { return private_sRegl; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sRegl)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        // Only the first character is kept, with no check against R, P or A. Thus
                        // "Paiement" is stored as "P" and "X" is accepted. The field starts as ""
                        // even though the column attribute declares "R".
                        value = value.Substring(0,1);
                    }
                    private_sRegl = value;
                    AjouteHistoriqueModification("private_sRegl");
                }
            }
        }
       /// <summary>
       ///  Champ : TierCode (System.Int32)
       /// Tier cible.
       /// </summary>
        public int iTierCode
        {
            get { return private_iTierCode; }
            set
            {
                // TierCode is the column that BRIDATOTableBanque filters on in
                // SelectEnrsParTierCode and DeleteParTierCode. Its attribute declares "0", and the
                // field also starts at 0.
                if (value != private_iTierCode)
                {
                    private_iTierCode = value;
                    AjouteHistoriqueModification("private_iTierCode");
                }
            }
        }
       /// <summary>
       ///  Champ : NumVoie (System.String)
       /// No de voie.
       /// </summary>
        public string sNumVoie
        {
            get { return private_sNumVoie; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sNumVoie)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        // Capped at 4, so "12345" becomes "1234". Letters and spaces are kept as
                        // they are.
                        value = value.Substring(0,4);
                    }
                    private_sNumVoie = value;
                    AjouteHistoriqueModification("private_sNumVoie");
                }
            }
        }
       /// <summary>
       ///  Champ : NatVoie (System.String)
       /// Nature de la voie.
       /// </summary>
        public string sNatVoie
        {
            get { return private_sNatVoie; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sNatVoie)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 32)
                    {
                        // Street type is capped at 32 characters, the same limit used by sHameau,
                        // sCplt and sBureau.
                        value = value.Substring(0,32);
                    }
                    private_sNatVoie = value;
                    AjouteHistoriqueModification("private_sNatVoie");
                }
            }
        }
       /// <summary>
       ///  Champ : Hameau (System.String)
       /// Hameau.
       /// </summary>
        public string sHameau
        {
            get { return private_sHameau; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sHameau)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 32)
                    {
                        // A value longer than 32 characters keeps its first 32; surrounding spaces
                        // are not trimmed and count toward the limit.
                        value = value.Substring(0,32);
                    }
                    private_sHameau = value;
                    AjouteHistoriqueModification("private_sHameau");
                }
            }
        }
       /// <summary>
       ///  Champ : Cplt (System.String)
       /// Complément d'adresse.
       /// </summary>
        public string sCplt
        {
            get { return private_sCplt; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sCplt)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 32)
                    {
                        // Same 32-character cap. The comparison above still runs on the full text,
                        // so a long value counts as a change before it is cut.
                        value = value.Substring(0,32);
                    }
                    private_sCplt = value;
                    AjouteHistoriqueModification("private_sCplt");
                }
            }
        }
       /// <summary>
       ///  Champ : Postal (System.String)
       /// Code postal.
       /// </summary>
        public string sPostal
        {
            get { return private_sPostal; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sPostal)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 5)
                    {
                        // A postal code longer than 5 characters keeps its first 5, so "750010"
                        // becomes "75001". The content is not checked for digits.
                        value = value.Substring(0,5);
                    }
                    private_sPostal = value;
                    AjouteHistoriqueModification("private_sPostal");
                }
            }
        }
       /// <summary>
       ///  Champ : Bureau (System.String)
       /// Bureau distributeur.
       /// </summary>
        public string sBureau
        {
            get { return private_sBureau; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sBureau)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 32)
                    {
                        // Capped at 32 characters like the other address parts; the empty string
                        // is accepted and clears the field.
                        value = value.Substring(0,32);
                    }
                    private_sBureau = value;
                    AjouteHistoriqueModification("private_sBureau");
                }
            }
        }
       /// <summary>
       ///  Champ : Iban (System.String)
       /// Code international de numéro de compte.
       /// </summary>
        public string sIban
        {
            get { return private_sIban; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sIban)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 50)
                    {
                        // Capped at 50 characters. No format check or space removal is made, so
                        // spaces inside the value count toward the limit.
                        value = value.Substring(0,50);
                    }
                    private_sIban = value;
                    AjouteHistoriqueModification("private_sIban");
                }
            }
        }
       /// <summary>
       ///  Champ : Swift (System.String)
       /// Code international d'identification de banque.
       /// </summary>
        public string sSwift
        {
            get { return private_sSwift; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sSwift)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 16)
                    {
                        // Capped at 16 characters; the value is stored as given, without case
                        // change or validation.
                        value = value.Substring(0,16);
                    }
                    private_sSwift = value;
                    AjouteHistoriqueModification("private_sSwift");
                }
            }
        }
       /// <summary>
       ///  Champ : Rum (System.String)
       /// </summary>
        public string sRum
        {
            get { return private_sRum; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison happens before the cut at 35, as in every other string setter
                // here.
                if (value != private_sRum)
                {
                    if(!string.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0,35);
                    }
                    private_sRum = value;
                    AjouteHistoriqueModification("private_sRum");
                }
            }
        }
       /// <summary>
       ///  Champ : DateRum (System.DateTime)
       /// </summary>
        public DateTime dDateRum
        {
            get { return private_dDateRum; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind counts as no change and is not recorded.
                if (value != private_dDateRum)
                {
                    private_dDateRum = value;
                    AjouteHistoriqueModification("private_dDateRum");
                }
            }
        }
       /// <summary>
       ///  Champ : DateFrst (System.DateTime)
       /// </summary>
        public DateTime dDateFrst
        {
            get { return private_dDateFrst; }
            set
            {
                // Same rule as dDateRum: only a different tick count triggers the assignment and
                // the AjouteHistoriqueModification call.
                if (value != private_dDateFrst)
                {
                    private_dDateFrst = value;
                    AjouteHistoriqueModification("private_dDateFrst");
                }
            }
        }
    }
}
