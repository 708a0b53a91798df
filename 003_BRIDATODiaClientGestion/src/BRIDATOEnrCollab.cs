/*
 * Maps one row of the COLLAB table onto a record object derived from BRIDATOEnr. Each column is a
 * private backing field tagged with BRIDATOAttributRubriqueBdd, or with
 * BRIDATOAttributCleExterneBdd for links to other records, and is exposed through a property.
 * Every setter follows the same path: it normalises the incoming value (null strings become empty,
 * over-long strings are cut, date strings are checked), does nothing if the value equals the
 * stored one, and otherwise stores it and reports the backing field's name to
 * AjouteHistoriqueModification. Field initialisers bypass the setters, so a new instance starts
 * with empty strings, zeros, false and null links, and no recorded changes. A few methods derive a
 * display label, an exit status and a string form from the stored values, and getTypeBRIDATOTable
 * ties the record to BRIDATOTableCollab.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using System;
    using BRIDATO.SQL;
    using BRIDATO.Util;

    /**
	 * Enregistrement de la table "COLLAB".
	 * ATTENTION : code généré automatiquement (BRIDATOGearEnr.jkg), ne pas modifier.
	 */
    [BRIDATO.SQL.BRIDATOAttributTableBdd("COLLAB", false)]
    public class BRIDATOEnrCollab : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// This is the only column attribute in the class whose second argument is true. The setter
        /// truncates to 10, the same number as the attribute's last argument, and every string
        /// field in the class keeps this pairing, so change both together. The initialiser "" runs
        /// without the setter, so construction adds no history entry and the getter never starts
        /// out returning null.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 7, 10)]
        private string private_sCode = "";

        /**
		 * Code du collaborateur 
		 * Utilitaire : Collaborateurs
		 */
        public string sCode
        {
            get
            {
                return private_sCode;
            }
            set
            {
                // Null is replaced by "" before the comparison. Assigning null to a code that is
                // already "" is therefore a no-op that records nothing, and the getter can never
                // return null.
                if (value == null)
                {
                    value = "";
                }
                // String != compares content, not references. Assigning text equal to the stored
                // value leaves the field untouched and adds no history entry.
                if ((value != private_sCode))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        // The cut happens after the equality test. With "ABCDEFGHIJ" stored,
                        // assigning "ABCDEFGHIJK" (11 characters) passes the test, is cut back to
                        // "ABCDEFGHIJ", and still records a modification even though the stored
                        // text is the same.
                        value = value.Substring(0, 10);
                    }
                    private_sCode = value;
                    // This passes the backing field's name, not the property name "sCode". Every
                    // setter in the class follows the same convention, so a renamed field needs
                    // its string literal changed to match.
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        /// <summary>
        /// Links COLLAB.TITRE_CODE to TITRE.TITRE_CODE, as the attribute's strings state, by
        /// holding a whole BRIDATOEnrTitre object instead of a code string. Unlike the string
        /// fields, this field gets no null normalisation, so null is stored as given and means "no
        /// title".
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("titres", "COLLAB.TITRE_CODE", "TITRE.TITRE_CODE", 0, 7)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrTitre private_oTitre;

        /**
		 * Titre du collaborateur (M, Mme...) 
		 * Utilitaire : Collaborateurs
		 */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrTitre oTitre
        {
            get
            {
                return private_oTitre;
            }
            set
            {
                // For a class type, != is a reference comparison unless BRIDATOEnrTitre overloads
                // the operator. Two separately loaded objects for the same title therefore count
                // as different, and replacing a title with null records a change.
                if ((value != private_oTitre))
                {
                    private_oTitre = value;
                    // getLibelle reads this link. While it is null, the label is built from the
                    // name and first name only.
                    this.AjouteHistoriqueModification("private_oTitre");
                }
            }
        }

        /// <summary>
        /// The limit is 50 characters. A 70-character name keeps its first 50, and the same cut
        /// applies in every other string setter, each with its own limit.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_NOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 50)]
        private string private_sNom = "";

        /**
		 * Nom du collaborateur 
		 * Utilitaire : Collaborateurs
		 */
        public string sNom
        {
            get
            {
                return private_sNom;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sNom))
                {
                    if ((value != null)
                                && (value.Length > 50))
                    {
                        value = value.Substring(0, 50);
                    }
                    private_sNom = value;
                    // The surname is the first text in the label that getLibelle returns when no
                    // title is shown.
                    this.AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        /// <summary>
        /// The first name is capped at 50 characters like the surname. getLibelle appends it last,
        /// so an empty first name leaves the label ending in a space, for example "X ".
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_PRENOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 50)]
        private string private_sPrenom = "";

        /**
		 * Prénom du collaborateur 
		 * Utilitaire : Collaborateurs
		 */
        public string sPrenom
        {
            get
            {
                return private_sPrenom;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sPrenom))
                {
                    if ((value != null)
                                && (value.Length > 50))
                    {
                        value = value.Substring(0, 50);
                    }
                    private_sPrenom = value;
                    this.AjouteHistoriqueModification("private_sPrenom");
                }
            }
        }

        /// <summary>Valeurs de COL_I_TYPE ; RESSOURCE : ressource planifiée (salle, matériel).</summary>
        public enum BRIDATOEnumType
        {
            /// <summary>
            /// These explicit values 0 to 4 are the integers meant for iType. That property is a
            /// plain int and not this enum, so code that works with the enum has to cast in both
            /// directions.
            /// </summary>
            INTERIMAIRE = 0,
            PERMANENT = 1,
            SOUS_TRAITANT = 2,
            RESPONSABLE = 3,
            RESSOURCE = 4
        }

        /// <summary>
        /// An int field that defaults to 0, so a new record reads as INTERIMAIRE until something
        /// sets it.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_I_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 7, 0)]
        private int private_iType;

        /**
		 * Type de collaborateur<br>0=Intérimaire<br>1=Permanent<br>2=Sous traitant<br>3=Responsable
		 * Utilitaire : 
		 */
        public int iType
        {
            get
            {
                return private_iType;
            }
            set
            {
                // There is no range check. Any int, such as 7 or -1, is stored and recorded, even
                // if it matches no member of BRIDATOEnumType.
                if ((value != private_iType))
                {
                    private_iType = value;
                    this.AjouteHistoriqueModification("private_iType");
                }
            }
        }

        /// <summary>
        /// Holds the service code as plain text, unlike oTitre, oFonction and oSociete, which hold
        /// record objects. The setter only cuts the text to 10 characters and does not check that
        /// the code exists.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("SERV_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 7, 10)]
        private string private_sServCode = "";

        /**
		 * Service de rattachement 
		 * Cle externe pour SERVICE
		 */
        public string sServCode
        {
            get
            {
                return private_sServCode;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sServCode))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sServCode = value;
                    this.AjouteHistoriqueModification("private_sServCode");
                }
            }
        }

        /// <summary>
        /// Links COLLAB.FONC_CODE to FONCTION.FONC_CODE through a BRIDATOEnrFonction object. Null
        /// is accepted and stored unchanged, and change detection follows the same reference rules
        /// as oTitre.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("fonctions", "COLLAB.FONC_CODE", "FONCTION.FONC_CODE", 0, 7)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrFonction private_oFonction;

        /**
		 * Fonction
		 * Utilitaire : Fonctions
		 */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrFonction oFonction
        {
            get
            {
                return private_oFonction;
            }
            set
            {
                if ((value != private_oFonction))
                {
                    private_oFonction = value;
                    this.AjouteHistoriqueModification("private_oFonction");
                }
            }
        }

        /// <summary>
        /// The value is stored exactly as given, apart from the null-to-"" step and a 30-character
        /// cut. The setter applies no transformation of its own.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_MOTPASSE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 7, 30)]
        private string private_sMotpasse = "";

        /**
		 * Motpasse inutilisé 
		 * Utilitaire : 
		 */
        public string sMotpasse
        {
            get
            {
                return private_sMotpasse;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sMotpasse))
                {
                    if ((value != null)
                                && (value.Length > 30))
                    {
                        value = value.Substring(0, 30);
                    }
                    private_sMotpasse = value;
                    this.AjouteHistoriqueModification("private_sMotpasse");
                }
            }
        }

        /// <summary>
        /// The phone fields sTel1, sTel2 and sTelmobile each hold free text of up to 20 characters.
        /// No format or digit check is made, so spaces, dots or a leading "+" are kept as typed.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_TEL1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 20)]
        private string private_sTel1 = "";

        /**
		 * Téléphone n°1 
		 * Utilitaire : 
		 */
        public string sTel1
        {
            get
            {
                return private_sTel1;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sTel1))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sTel1 = value;
                    this.AjouteHistoriqueModification("private_sTel1");
                }
            }
        }

        /// <summary>
        /// The second phone number follows the same 20-character rule. A 25-character entry keeps
        /// its first 20 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_TEL2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 20)]
        private string private_sTel2 = "";

        /**
		 * Téléphone n°2 
		 * Utilitaire : 
		 */
        public string sTel2
        {
            get
            {
                return private_sTel2;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sTel2))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sTel2 = value;
                    this.AjouteHistoriqueModification("private_sTel2");
                }
            }
        }

        /// <summary>
        /// The mobile number is capped at 20 characters like the other phone fields.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_TELMOBILE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 20)]
        private string private_sTelmobile = "";

        /**
		 * Téléphone mobile 
		 * Utilitaire : 
		 */
        public string sTelmobile
        {
            get
            {
                return private_sTelmobile;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sTelmobile))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sTelmobile = value;
                    this.AjouteHistoriqueModification("private_sTelmobile");
                }
            }
        }

        /// <summary>
        /// The fax number is free text cut at 20 characters, with no format check.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_FAX", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 22, 20)]
        private string private_sFax = "";

        /**
		 * Fax 
		 * Utilitaire : 
		 */
        public string sFax
        {
            get
            {
                return private_sFax;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sFax))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sFax = value;
                    this.AjouteHistoriqueModification("private_sFax");
                }
            }
        }

        /// <summary>
        /// The e-mail address is capped at 50 characters and is not checked for format. A
        /// 60-character address is cut to 50, which can leave it incomplete without any error.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_EMAIL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 22, 50)]
        private string private_sEmail = "";

        /**
		 * E mail 
		 * Utilitaire : 
		 */
        public string sEmail
        {
            get
            {
                return private_sEmail;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sEmail))
                {
                    if ((value != null)
                                && (value.Length > 50))
                    {
                        value = value.Substring(0, 50);
                    }
                    private_sEmail = value;
                    this.AjouteHistoriqueModification("private_sEmail");
                }
            }
        }

        /// <summary>
        /// The property for this note column is named just "s". Its limit is 65536, so a
        /// 70000-character note keeps its first 65536 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_MEMO", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 65536)]
        private string private_s = "";

        /**
		 * Note 
		 * Utilitaire : 
		 */
        public string s
        {
            get
            {
                return private_s;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_s))
                {
                    if ((value != null)
                                && (value.Length > 65536))
                    {
                        value = value.Substring(0, 65536);
                    }
                    private_s = value;
                    this.AjouteHistoriqueModification("private_s");
                }
            }
        }

        /// <summary>
        /// The phone extension or post is text of up to 20 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_POSTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 20)]
        private string private_sPoste = "";

        /**
		 * Poste 
		 * Utilitaire : 
		 */
        public string sPoste
        {
            get
            {
                return private_sPoste;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sPoste))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sPoste = value;
                    this.AjouteHistoriqueModification("private_sPoste");
                }
            }
        }

        /// <summary>
        /// A decimal that defaults to 0 and is neither rounded nor range-checked. Decimal !=
        /// compares numeric value, so assigning 1.00m over a stored 1.0m counts as equal and keeps
        /// the old scale without a history entry.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_M_CHIFFRE1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 0)]
        private decimal private_rChiffre1;

        /**
		 * Valeur numérique personnelle n°1 
		 * Utilitaire : 
		 */
        public decimal rChiffre1
        {
            get
            {
                return private_rChiffre1;
            }
            set
            {
                if ((value != private_rChiffre1))
                {
                    private_rChiffre1 = value;
                    this.AjouteHistoriqueModification("private_rChiffre1");
                }
            }
        }

        /// <summary>
        /// Behaves like rChiffre1: value comparison, no rounding, and 0 until first set.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_M_CHIFFRE2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 0)]
        private decimal private_rChiffre2;

        /**
		 * Valeur numérique personnelle n°2  
		 * Utilitaire : 
		 */
        public decimal rChiffre2
        {
            get
            {
                return private_rChiffre2;
            }
            set
            {
                if ((value != private_rChiffre2))
                {
                    private_rChiffre2 = value;
                    this.AjouteHistoriqueModification("private_rChiffre2");
                }
            }
        }

        /// <summary>
        /// Free personal text capped at 20 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_TEXTE1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 20)]
        private string private_sTexte1 = "";

        /**
		 * Texte personnel n°1 
		 * Utilitaire : 
		 */
        public string sTexte1
        {
            get
            {
                return private_sTexte1;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sTexte1))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sTexte1 = value;
                    this.AjouteHistoriqueModification("private_sTexte1");
                }
            }
        }

        /// <summary>
        /// Same 20-character rule as sTexte1.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_TEXTE2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 20)]
        private string private_sTexte2 = "";

        /**
		 * Texte personnel n°2 
		 * Utilitaire : 
		 */
        public string sTexte2
        {
            get
            {
                return private_sTexte2;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sTexte2))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sTexte2 = value;
                    this.AjouteHistoriqueModification("private_sTexte2");
                }
            }
        }

        /// <summary>
        /// Holds the code of the chosen list entry, capped at 30 characters. Nothing here checks
        /// that the code belongs to any list.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_LISTE1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 30)]
        private string private_sListe1 = "";

        /**
		 * Liste à choix n°1 (code du choix)
		 */
        public string sListe1
        {
            get
            {
                return private_sListe1;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sListe1))
                {
                    if ((value != null)
                                && (value.Length > 30))
                    {
                        value = value.Substring(0, 30);
                    }
                    private_sListe1 = value;
                    this.AjouteHistoriqueModification("private_sListe1");
                }
            }
        }

        /// <summary>
        /// Same 30-character rule as sListe1, with no check against list entries.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_LISTE2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 30)]
        private string private_sListe2 = "";

        /**
		 * Liste à choix n°2  (code du choix)
		 */
        public string sListe2
        {
            get
            {
                return private_sListe2;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sListe2))
                {
                    if ((value != null)
                                && (value.Length > 30))
                    {
                        value = value.Substring(0, 30);
                    }
                    private_sListe2 = value;
                    this.AjouteHistoriqueModification("private_sListe2");
                }
            }
        }

        /// <summary>
        /// Dates are kept as strings, not DateTime. They are validated against
        /// BRIDATODate.Format.JJMMAAAA, and the attribute's last argument is 8, matching the other
        /// date columns.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_DATE_NAISSANCE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 8)]
        private string private_dDateNaissance = "";

        /**
		 * CONTROLE INFO-> Date de Naissance<br>Utilitaire Tous-> Controle  <br>
		 */
        public string dDateNaissance
        {
            get
            {
                return private_dDateNaissance;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_dDateNaissance))
                {
                    // An empty string skips validation, so clearing a date always succeeds. Any
                    // other text must pass DateValide, or BRIDATOEnrExceptionDateInvalide is
                    // thrown before assignment, leaving the old value and history unchanged. Dates
                    // are neither trimmed nor truncated.
                    if ((!string.IsNullOrEmpty(value)
                                && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA)))
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Date de naissance) ");
                    }
                    private_dDateNaissance = value;
                    this.AjouteHistoriqueModification("private_dDateNaissance");
                }
            }
        }

        /// <summary>
        /// The three address lines are each capped at 40 characters, independently. Text over the
        /// limit is cut rather than moved into the next line.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_ADRESSE1", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 40)]
        private string private_sAdresse1 = "";

        /**
		 * Première ligne d'adresse 
		 * Utilitaire : 
		 */
        public string sAdresse1
        {
            get
            {
                return private_sAdresse1;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sAdresse1))
                {
                    if ((value != null)
                                && (value.Length > 40))
                    {
                        value = value.Substring(0, 40);
                    }
                    private_sAdresse1 = value;
                    this.AjouteHistoriqueModification("private_sAdresse1");
                }
            }
        }

        /// <summary>
        /// The second address line follows the same 40-character cut.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_ADRESSE2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 40)]
        private string private_sAdresse2 = "";

        /**
		 * Deuxième ligne d'adresse 
		 * Utilitaire : 
		 */
        public string sAdresse2
        {
            get
            {
                return private_sAdresse2;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sAdresse2))
                {
                    if ((value != null)
                                && (value.Length > 40))
                    {
                        value = value.Substring(0, 40);
                    }
                    private_sAdresse2 = value;
                    this.AjouteHistoriqueModification("private_sAdresse2");
                }
            }
        }

        /// <summary>
        /// The third address line follows the same 40-character cut.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_ADRESSE3", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 40)]
        private string private_sAdresse3 = "";

        /**
		 * Troisième ligne d'adresse 
		 * Utilitaire : 
		 */
        public string sAdresse3
        {
            get
            {
                return private_sAdresse3;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sAdresse3))
                {
                    if ((value != null)
                                && (value.Length > 40))
                    {
                        value = value.Substring(0, 40);
                    }
                    private_sAdresse3 = value;
                    this.AjouteHistoriqueModification("private_sAdresse3");
                }
            }
        }

        /// <summary>
        /// The postal code is text of up to 10 characters. Leading zeros are kept because it is
        /// never converted to a number.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("POSTAL_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 10)]
        private string private_sPostalCode = "";

        /**
		 * Code postal 
		 * Utilitaire : 
		 */
        public string sPostalCode
        {
            get
            {
                return private_sPostalCode;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sPostalCode))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sPostalCode = value;
                    this.AjouteHistoriqueModification("private_sPostalCode");
                }
            }
        }

        /// <summary>
        /// The city name is capped at 40 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_VILLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 40)]
        private string private_sVille = "";

        /**
		 * Ville 
		 * Utilitaire : 
		 */
        public string sVille
        {
            get
            {
                return private_sVille;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sVille))
                {
                    if ((value != null)
                                && (value.Length > 40))
                    {
                        value = value.Substring(0, 40);
                    }
                    private_sVille = value;
                    this.AjouteHistoriqueModification("private_sVille");
                }
            }
        }

        /// <summary>
        /// The deputy's code has the same 10-character limit as sCode, so any code accepted there
        /// fits here. The setter does not check that the code exists or that it differs from this
        /// record's own sCode.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE_ADJOINT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 10)]
        private string private_sCodeAdjoint = "";

        /**
		 * Code du collaborateur adjoint si collaborateur principal 
		 * Utilitaire : 
		 */
        public string sCodeAdjoint
        {
            get
            {
                return private_sCodeAdjoint;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sCodeAdjoint))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sCodeAdjoint = value;
                    this.AjouteHistoriqueModification("private_sCodeAdjoint");
                }
            }
        }

        /// <summary>
        /// Links COLLAB.SOC_CODE to SOCIETE.SOC_CODE through a BRIDATOEnrSociete object. It is
        /// stored as given, including null, and is separate from the plain-text sSocCodeFrais.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributCleExterneBdd("societes", "COLLAB.SOC_CODE", "SOCIETE.SOC_CODE", 0, 45)]
        private BRIDATO.DiaClient.Gestion.BRIDATOEnrSociete private_oSociete;

        /**
		 * Société 
		 * Utilitaire : Sociétés
		 */
        public BRIDATO.DiaClient.Gestion.BRIDATOEnrSociete oSociete
        {
            get
            {
                return private_oSociete;
            }
            set
            {
                if ((value != private_oSociete))
                {
                    private_oSociete = value;
                    this.AjouteHistoriqueModification("private_oSociete");
                }
            }
        }

        /// <summary>
        /// The exit date that isSorti reads. An empty value means there is no exit date.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_DATE_SORTIE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 8)]
        private string private_dDateSortie = "";

        /**
		 * Date de sortie 
		 * Utilitaire : 
		 */
        public string dDateSortie
        {
            get
            {
                return private_dDateSortie;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_dDateSortie))
                {
                    // Because the setter validates here, isSorti receives either "" or a string
                    // that passed DateValide whenever the value came through this property.
                    if ((!string.IsNullOrEmpty(value)
                                && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA)))
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Date de sortie) ");
                    }
                    private_dDateSortie = value;
                    this.AjouteHistoriqueModification("private_dDateSortie");
                }
            }
        }

        /// <summary>
        /// The entry date is validated on its own. Nothing compares it with dDateSortie, so an
        /// entry date later than the exit date is accepted.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_DATE_ENTREE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 8)]
        private string private_dDateEntree = "";

        /**
		 * Date d'entrée 
		 * Utilitaire : 
		 */
        public string dDateEntree
        {
            get
            {
                return private_dDateEntree;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_dDateEntree))
                {
                    if ((!string.IsNullOrEmpty(value)
                                && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA)))
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (Date d\'entrée) ");
                    }
                    private_dDateEntree = value;
                    this.AjouteHistoriqueModification("private_dDateEntree");
                }
            }
        }

        /// <summary>
        /// The reason for leaving is free text of up to 30 characters. It is not tied to
        /// dDateSortie, so it can be set while the exit date is empty.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_MOTIFSORTI", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 30)]
        private string private_sMotifsorti = "";

        /**
		 * Motif de sortie 
		 * Utilitaire : 
		 */
        public string sMotifsorti
        {
            get
            {
                return private_sMotifsorti;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sMotifsorti))
                {
                    if ((value != null)
                                && (value.Length > 30))
                    {
                        value = value.Substring(0, 30);
                    }
                    private_sMotifsorti = value;
                    this.AjouteHistoriqueModification("private_sMotifsorti");
                }
            }
        }

        /// <summary>
        /// The qualification code is stored as plain text of up to 10 characters, with no lookup.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("QUALIF_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 10)]
        private string private_sQualifCode = "";

        /**
		 * Qualification 
		 * Cle externe pour QUALIFCOLL
		 */
        public string sQualifCode
        {
            get
            {
                return private_sQualifCode;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sQualifCode))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sQualifCode = value;
                    this.AjouteHistoriqueModification("private_sQualifCode");
                }
            }
        }

        /// <summary>
        /// The analytic section is text of up to 20 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_SECT_ANA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 20)]
        private string private_sSectAna = "";

        /**
		 * Section analytique 
		 * Utilitaire : 
		 */
        public string sSectAna
        {
            get
            {
                return private_sSectAna;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sSectAna))
                {
                    if ((value != null)
                                && (value.Length > 20))
                    {
                        value = value.Substring(0, 20);
                    }
                    private_sSectAna = value;
                    this.AjouteHistoriqueModification("private_sSectAna");
                }
            }
        }

        /// <summary>
        /// The equivalence code is capped at 10 characters, the same length as sCode.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_EQUIV_AROB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 7, 10)]
        private string private_sEquivArob = "";

        /**
		 * Code d'équivalence pour l'arrivée "timesheet". Se renseigne éventuellement dans les paramètres ARROBASE du poste.
		 */
        public string sEquivArob
        {
            get
            {
                return private_sEquivArob;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sEquivArob))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sEquivArob = value;
                    this.AjouteHistoriqueModification("private_sEquivArob");
                }
            }
        }

        /// <summary>
        /// A boolean that defaults to false. Setting the same value again records nothing.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_B_OLOOK", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 1, 0)]
        private bool private_bOlook;

        /**
		 * Le collaborateur a un OutLook<BR>(Si oui, tels, emails, destinataires définis dans DiaManager, seront choisi préférentiellement a OutLook)
		 * Utilitaire : 
		 */
        public bool bOlook
        {
            get
            {
                return private_bOlook;
            }
            set
            {
                if ((value != private_bOlook))
                {
                    private_bOlook = value;
                    this.AjouteHistoriqueModification("private_bOlook");
                }
            }
        }

        /// <summary>
        /// A long identifier that stays 0 until set. The setter accepts any value, including
        /// negatives.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ADR_ID_DERNIER", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 40, 0)]
        private long private_idAdrDernier;

        /**
		 * ID dernière adresse de messagerie (pour ne pas avoir à revoir adresse ou sélecteur ressources mail)
		 * Utilitaire : Envoi de messages
		 */
        public long idAdrDernier
        {
            get
            {
                return private_idAdrDernier;
            }
            set
            {
                if ((value != private_idAdrDernier))
                {
                    private_idAdrDernier = value;
                    this.AjouteHistoriqueModification("private_idAdrDernier");
                }
            }
        }

        /// <summary>
        /// The schedule code is capped at 10 characters. The property comment says "nul" means the
        /// company schedule applies, but the setter turns null into "", so the stored form of "no
        /// schedule" is the empty string.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("HOR_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 7, 10)]
        private string private_sHor = "";

        /**
		 * Horaires de travail<br>Par défaut nul signifie que l'on prend l'horaire de la société
		 * Utilitaire : 
		 * Cle externe pour HORAIRES
		 */
        public string sHor
        {
            get
            {
                return private_sHor;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sHor))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sHor = value;
                    this.AjouteHistoriqueModification("private_sHor");
                }
            }
        }

        /// <summary>
        /// A flag that defaults to false, with the usual change-only history recording.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_B_PLANTHEOJOUR", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 13, 0)]
        private bool private_bPlantheojour;

        /**
		 * Planning Théorique Jour 
		 * Utilitaire : 
		 */
        public bool bPlantheojour
        {
            get
            {
                return private_bPlantheojour;
            }
            set
            {
                if ((value != private_bPlantheojour))
                {
                    private_bPlantheojour = value;
                    this.AjouteHistoriqueModification("private_bPlantheojour");
                }
            }
        }

        /// <summary>
        /// The validation date for recorded time, checked with the same JJMMAAAA rule. Empty is
        /// allowed, and an invalid string throws without changing the field.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_DATE_TEMPSVAL", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 32, 8)]
        private string private_dDateTempsval = "";

        /**
		 * Date de validation des temps
		 * Utilitaire : 
		 */
        public string dDateTempsval
        {
            get
            {
                return private_dDateTempsval;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_dDateTempsval))
                {
                    if ((!string.IsNullOrEmpty(value)
                                && !BRIDATO.Util.BRIDATODate.DateValide(value, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA)))
                    {
                        throw new BRIDATO.SQL.BRIDATOEnrExceptionDateInvalide("Date invalide (date de validation des temps) ");
                    }
                    private_dDateTempsval = value;
                    this.AjouteHistoriqueModification("private_dDateTempsval");
                }
            }
        }

        /// <summary>
        /// The staff number is text of up to 100 characters, so numeric-looking values keep leading
        /// zeros.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_MATRICULE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 32, 100)]
        private string private_sMatricule = "";

        /**
		 * Matricule
		 * Utilitaire : 
		 */
        public string sMatricule
        {
            get
            {
                return private_sMatricule;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sMatricule))
                {
                    if ((value != null)
                                && (value.Length > 100))
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sMatricule = value;
                    this.AjouteHistoriqueModification("private_sMatricule");
                }
            }
        }

        /// <summary>
        /// The nationality is stored as text of up to 100 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PAYS_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 70, 100)]
        private string private_sPaysCode = "";

        /**
		 * Nationalité
		 * Utilitaire : 
		 */
        public string sPaysCode
        {
            get
            {
                return private_sPaysCode;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sPaysCode))
                {
                    if ((value != null)
                                && (value.Length > 100))
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sPaysCode = value;
                    this.AjouteHistoriqueModification("private_sPaysCode");
                }
            }
        }

        /// <summary>
        /// The location code is plain text of up to 10 characters, with no link object.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("LOCALIS_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 92, 10)]
        private string private_sLocalis = "";

        /**
		 * Localisation
		 * Cle externe pour LOCALIS
		 */
        public string sLocalis
        {
            get
            {
                return private_sLocalis;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sLocalis))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sLocalis = value;
                    this.AjouteHistoriqueModification("private_sLocalis");
                }
            }
        }

        /// <summary>
        /// The web password is stored as given, cut to 30 characters, and is separate from
        /// sPasswebCrypte. Setting one does not update the other.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_PASSWEB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 221, 30)]
        private string private_sPassweb = "";

        /**
		 * Mot de passe webConf 
		 * Utilitaire : 
		 */
        public string sPassweb
        {
            get
            {
                return private_sPassweb;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sPassweb))
                {
                    if ((value != null)
                                && (value.Length > 30))
                    {
                        value = value.Substring(0, 30);
                    }
                    private_sPassweb = value;
                    this.AjouteHistoriqueModification("private_sPassweb");
                }
            }
        }

        /// <summary>
        /// An int that defaults to 0, the first mode in the property comment. The setter has no
        /// range check, so values outside 0 to 3 are stored.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_I_MODECNXWEB", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 221, 0)]
        private int private_iModecnxweb;

        /**
		 * Mode de connexion au webConf <br>(0 = password crypt interne, 1 = basic auth en HTTPS, 2 = digest auth hashé, 3 = digest auth non hashé)
		 * Utilitaire : 
		 */
        public int iModecnxweb
        {
            get
            {
                return private_iModecnxweb;
            }
            set
            {
                if ((value != private_iModecnxweb))
                {
                    private_iModecnxweb = value;
                    this.AjouteHistoriqueModification("private_iModecnxweb");
                }
            }
        }

        /// <summary>
        /// The expense company code is plain text of up to 10 characters. It is held apart from
        /// oSociete, so the two can name different companies.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("SOC_CODE_FRAIS", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 270, 10)]
        private string private_sSocCodeFrais = "";

        /**
		 * Code Société de Frais 
		 * Utilitaire :
		 */
        public string sSocCodeFrais
        {
            get
            {
                return private_sSocCodeFrais;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sSocCodeFrais))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sSocCodeFrais = value;
                    this.AjouteHistoriqueModification("private_sSocCodeFrais");
                }
            }
        }

        /// <summary>
        /// A long that stays 0 until set, with no range check.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("ACT_ID_PAIE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 271, 0)]
        private long private_idActPaie;

        /**
		 * Identifiant de l'activité de paie/adp récupéré lors import
		 * Utilitaire : Gestion/Activités
		 */
        public long idActPaie
        {
            get
            {
                return private_idActPaie;
            }
            set
            {
                if ((value != private_idActPaie))
                {
                    private_idActPaie = value;
                    this.AjouteHistoriqueModification("private_idActPaie");
                }
            }
        }

        /// <summary>
        /// One of three security-profile codes (paie, compta, gescom). Each is plain text of up to
        /// 10 characters and is set independently.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_SECU_PAIE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 300, 10)]
        private string private_sSecuPaie = "";

        /**
		 * Profil de sécurité paie (portefeuille DiaPaye)
		 * Utilitaire :
		 * Cle externe pour SECU
		 */
        public string sSecuPaie
        {
            get
            {
                return private_sSecuPaie;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sSecuPaie))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sSecuPaie = value;
                    this.AjouteHistoriqueModification("private_sSecuPaie");
                }
            }
        }

        /// <summary>
        /// Same 10-character rule as sSecuPaie. Nothing links the two values.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_SECU_COMPTA", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 300, 10)]
        private string private_sSecuCompta = "";

        /**
		 * Profil de sécurité compta (tous systèmes dia)
		 * Utilitaire :
		 * Cle externe pour SECU
		 */
        public string sSecuCompta
        {
            get
            {
                return private_sSecuCompta;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sSecuCompta))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sSecuCompta = value;
                    this.AjouteHistoriqueModification("private_sSecuCompta");
                }
            }
        }

        /// <summary>
        /// This is the only column attribute passing ACDSQLConst.Maintenant instead of EstNull. The
        /// field itself starts at DateTime.MinValue until assigned.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_TIMESTP_PSYNC", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Maintenant, true, false, 400, 0)]
        private System.DateTime private_timestpPsync;

        /**
		 * Date de dernière présence  ( utilisé par le JOB,DiaPushSync envoie les info dans Push_Queue)
		 * 
		 * Utilitaire : 
		 */
        public System.DateTime timestpPsync
        {
            get
            {
                return private_timestpPsync;
            }
            set
            {
                // DateTime != compares ticks only and ignores Kind. A local and a UTC value with
                // the same ticks count as equal, and no change is recorded.
                if ((value != private_timestpPsync))
                {
                    private_timestpPsync = value;
                    this.AjouteHistoriqueModification("private_timestpPsync");
                }
            }
        }

        /// <summary>
        /// A key string capped at 40 characters.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_ICAL_PKEY", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 451, 40)]
        private string private_sIcalPkey = "";

        /**
		 * Pkey du fichier Æqui stocké dans iCalendar  (utilisé par JOB BRIDATOJob_CalendarCollaborateur)
		 * Utilitaire : 
		 */
        public string sIcalPkey
        {
            get
            {
                return private_sIcalPkey;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sIcalPkey))
                {
                    if ((value != null)
                                && (value.Length > 40))
                    {
                        value = value.Substring(0, 40);
                    }
                    private_sIcalPkey = value;
                    this.AjouteHistoriqueModification("private_sIcalPkey");
                }
            }
        }

        /// <summary>
        /// The setter does not encrypt anything. It stores the given text, cut to 200 characters,
        /// so a longer encrypted value would be cut short.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_MOTPASSE_CRYPTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 454, 200)]
        private string private_sMotpasseCrypte = "";

        /**
		 * Motpasse crypté inutilisé 
		 * Utilitaire : 
		 */
        public string sMotpasseCrypte
        {
            get
            {
                return private_sMotpasseCrypte;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sMotpasseCrypte))
                {
                    if ((value != null)
                                && (value.Length > 200))
                    {
                        value = value.Substring(0, 200);
                    }
                    private_sMotpasseCrypte = value;
                    this.AjouteHistoriqueModification("private_sMotpasseCrypte");
                }
            }
        }

        /// <summary>
        /// Same handling as sMotpasseCrypte: the text is stored as given, up to 200 characters, and
        /// is independent of sPassweb.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_PASSWEB_CRYPTE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 454, 200)]
        private string private_sPasswebCrypte = "";

        /**
		 * Mot de passe crypté pour accès  WebConference 
		 * Utilitaire : 
		 */
        public string sPasswebCrypte
        {
            get
            {
                return private_sPasswebCrypte;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sPasswebCrypte))
                {
                    if ((value != null)
                                && (value.Length > 200))
                    {
                        value = value.Substring(0, 200);
                    }
                    private_sPasswebCrypte = value;
                    this.AjouteHistoriqueModification("private_sPasswebCrypte");
                }
            }
        }

        /// <summary>
        /// The third security-profile code, capped at 10 characters like sSecuPaie and sSecuCompta.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_SECU_GESCOM", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 457, 10)]
        private string private_sSecuGescom = "";

        /**
		 * Profil de sécurité DiaGescom (portefeuille clients).
		 * Utilitaire :
		 * Cle externe pour SECU
		 */
        public string sSecuGescom
        {
            get
            {
                return private_sSecuGescom;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sSecuGescom))
                {
                    if ((value != null)
                                && (value.Length > 10))
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sSecuGescom = value;
                    this.AjouteHistoriqueModification("private_sSecuGescom");
                }
            }
        }

        /// <summary>
        /// A key string of up to 200 characters, stored as given.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_MEG_USERKEY", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.EstNull, true, false, 503, 200)]
        private string private_sMegUserkey = "";

        /**
		 * Pkey MeGtracker (contient la bdd ressource)
		 * Utilitaire : 
		 */
        public string sMegUserkey
        {
            get
            {
                return private_sMegUserkey;
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                if ((value != private_sMegUserkey))
                {
                    if ((value != null)
                                && (value.Length > 200))
                    {
                        value = value.Substring(0, 200);
                    }
                    private_sMegUserkey = value;
                    this.AjouteHistoriqueModification("private_sMegUserkey");
                }
            }
        }

        /**
		 * Retourne le libelle du collaborateur<br>
		 * 
		 */
        public string getLibelle(bool avecTitre = true)
        {
            // The title is used only when requested and present. With sCourt "M", sNom "X" and
            // sPrenom "Y", the label is "M X Y". With avecTitre false or no title, it is "X Y".
            if (avecTitre && (this.oTitre != null))
            {
                return ((((this.oTitre.sCourt + " ")
                                + (this.sNom + " "))
                                + this.sPrenom));
            }
            // The name and first name are joined by a single space even when one is empty, so an
            // empty sPrenom gives "X ".
            return ((this.sNom + " ")
                            + this.sPrenom);
        }

        /**
		 * La sortie est effective<br>s'il y a une date de sortie et qu'elle est passée
		 * 
		 * 
		 */
        public bool isSorti()
        {
            // An empty exit date gives false without any parsing. Otherwise the date is converted
            // with the same JJMMAAAA format and compared strictly with the local DateTime.Now, so
            // a date already past gives true and a future date gives false.
            return (!string.IsNullOrEmpty(this.dDateSortie) && (BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(this.dDateSortie, BRIDATO.Util.BRIDATODate.Format.JJMMAAAA) < System.DateTime.Now));
        }

        /**
		 * Renvoi la version string du collaborateur (utilisé pour les services et autre tables liées)<br>
		 * 
		 */
        public override string ToString()
        {
            // Returns the collaborator code, which is at most 10 characters and never null because
            // of the initialiser and the setter's null handling.
            return this.private_sCode.ToString();
        }

        /// <summary>
        /// Overrides the base class member to name BRIDATOTableCollab as the table type that goes
        /// with this record.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableCollab);
        }
    }
}
