/*
 * Maps one row of the DOCUMENT table onto an object: each private field carries an attribute
 * naming its column, except the two collaborator fields, whose attributes declare a join from a
 * DOCUMENT code column to COLLAB.COL_CODE. A public property wraps each field, and every setter
 * takes the same path: it normalizes null text to "", compares the new value with the stored one,
 * truncates or validates it, stores it, and passes the private field's name to the inherited
 * AjouteHistoriqueModification. Text is cut to its declared length, date and time strings are
 * checked as DDMMYY or HHMM and rejected with an exception, and numbers, flags and collaborator
 * references are stored as given. getTypeBRIDATOTable pairs this record type with
 * BRIDATOTableDocument.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// The attribute binds the class to the DOCUMENT table. What its true flag means is decided by
    /// BRIDATOAttributTableBdd, not by this class.
    /// </summary>
    [BRIDATOAttributTableBdd("DOCUMENT", true)]
    public class BRIDATOEnrDocument : BRIDATOEnr
    {
        /// <summary>
        /// The constructor adds nothing to the BRIDATOEnr constructor, so a new record starts from
        /// the field initializers: "" for every text, date and time field, 0 for numbers, false for
        /// flags, and null for the two collaborator links.
        /// </summary>
        public BRIDATOEnrDocument()
            : base()
        {
        }

        /// <summary>
        /// DOC_ID is the only column whose second attribute argument is true, and it is the value
        /// ToString returns. Its setter accepts any long, including 0 and negative values.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 0)] long private_idId;
        /// <summary>
        /// For text columns, the last attribute argument matches the length the setter truncates
        /// to, here 255. If a column width changes, the attribute and the Substring call in the
        /// setter must change together, because nothing in the class links them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_NOM", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 255)] string private_sNom = "";
        /// <summary>
        /// This field is declared as a foreign key instead of a column. It joins DOCUMENT.COL_CODE
        /// to COLLAB.COL_CODE and holds a whole BRIDATOEnrCollab rather than the code string.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("collabs", "DOCUMENT.COL_CODE", "COLLAB.COL_CODE", 0, 1)] BRIDATOEnrCollab private_oCollab;
        /// <summary>
        /// DOC_DATE_CREAT is declared 14 long, unlike the 8-long date columns. Its setter only
        /// truncates to 14 characters and runs no date check, so any text up to that length is
        /// accepted.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_DATE_CREAT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 302, 14)] string private_dhDateCreat = "";
        /// <summary>
        /// The three memo columns here and DOC_MEMO are all declared 65536 long, and their setters
        /// cut longer text to that many UTF-16 chars.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_MEMO_MOTSCLEF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 65536)] string private_sMotsclef = "";
        [BRIDATOAttributRubriqueBdd("DOC_MEMO_SUJET", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 65536)] string private_sSujet = "";
        [BRIDATOAttributRubriqueBdd("DOC_MEMO_COMMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 65536)] string private_sComment = "";
        [BRIDATOAttributRubriqueBdd("DAA_ID_MODELE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 9, 0)] long private_idDaaModele;
        [BRIDATOAttributRubriqueBdd("DOC_CHRONO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 40)] string private_sChrono = "";
        [BRIDATOAttributRubriqueBdd("DOC_I_CHRONO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 0)] long private_idChrono;
        [BRIDATOAttributRubriqueBdd("CHRONOGED_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 10)] string private_sChronogedCode = "";
        [BRIDATOAttributRubriqueBdd("DOC_NIVEAU_I_ARCHIVE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 0)] int private_iNiveauArchive;
        [BRIDATOAttributRubriqueBdd("COL_CODE_ARCHIVE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 10)] string private_sColCodeArchive = "";
        /// <summary>
        /// The 8-long DOC_DATE_* columns are not truncated by their setters. They are validated as
        /// DDMMYY dates instead, and a value that passes is stored exactly as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_DATE_ARCHIVE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 8)] string private_dDateArchive = "";
        [BRIDATOAttributRubriqueBdd("DOC_M_CHIFFRE1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 0)] decimal private_rChiffre1;
        /// <summary>
        /// This is the second join to COLLAB.COL_CODE, through DOCUMENT.COL_CODE_MODIF. The other
        /// COL_CODE_* columns (archive, print, fax, mail, web, connection, validation) stay plain
        /// code strings that are only truncated, with no lookup.
        /// </summary>
        [BRIDATOAttributCleExterneBdd("collabsMODIF", "DOCUMENT.COL_CODE_MODIF", "COLLAB.COL_CODE", 0, 1)] BRIDATOEnrCollab private_oCollabMODIF;
        [BRIDATOAttributRubriqueBdd("DOC_DATE_MODIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 8)] string private_dDateModif = "";
        [BRIDATOAttributRubriqueBdd("COL_CODE_IMPRIME", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 10)] string private_sColCodeImprime = "";
        [BRIDATOAttributRubriqueBdd("DOC_DATE_IMPRIME", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 8)] string private_dDateImprime = "";
        /// <summary>
        /// The field private_s maps the DOC_MEMO column and is exposed through the property named
        /// s.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_MEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 65536)] string private_s = "";
        [BRIDATOAttributRubriqueBdd("DOC_NOMFIC_ORIGINE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 100)] string private_sNomficOrigine = "";
        [BRIDATOAttributRubriqueBdd("DOC_TYPE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 10)] string private_sType = "";
        [BRIDATOAttributRubriqueBdd("DOC_ORIGINE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 100)] string private_sOrigine = "";
        [BRIDATOAttributRubriqueBdd("DOC_I_TAILLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 0)] long private_idTaille;
        [BRIDATOAttributRubriqueBdd("COL_CODE_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 10)] string private_sColCodeFax = "";
        [BRIDATOAttributRubriqueBdd("DOC_DATE_FAX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 8)] string private_dDateFax = "";
        [BRIDATOAttributRubriqueBdd("COL_CODE_MAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 10)] string private_sColCodeMail = "";
        [BRIDATOAttributRubriqueBdd("DOC_DATE_MAIL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 7, 8)] string private_dDateMail = "";
        [BRIDATOAttributRubriqueBdd("DOC_B_DIFFUSABLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 1, 0)] bool private_bDiffusable;
        [BRIDATOAttributRubriqueBdd("COL_CODE_WWW", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 13, 10)] string private_sColCodeWww = "";
        [BRIDATOAttributRubriqueBdd("DOC_DATE_WWW", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 13, 8)] string private_dDateWww = "";
        [BRIDATOAttributRubriqueBdd("COL_CODE_CNX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 14, 10)] string private_sColCodeCnx = "";
        [BRIDATOAttributRubriqueBdd("DOC_DATE_CNX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 14, 8)] string private_dDateCnx = "";
        /// <summary>
        /// The two DOC_HEURE_* columns are declared 4 long, and their setters check them as HHMM
        /// times rather than truncating.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("DOC_HEURE_CNX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 14, 4)] string private_hHeureCnx = "";
        [BRIDATOAttributRubriqueBdd("DOC_B_NOMADE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 93, 0)] bool private_bNomade;
        [BRIDATOAttributRubriqueBdd("DOC_DATE_VALID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 93, 8)] string private_dDateValid = "";
        /// <summary>
        /// COL_CODE_VALID is declared 100 long, and its setter truncates to 100. Every other
        /// COL_CODE_* string here is cut at 10.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("COL_CODE_VALID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 93, 100)] string private_sColCodeValid = "";
        [BRIDATOAttributRubriqueBdd("DOC_I_INDEXE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 150, 0)] int private_iIndexe;
        [BRIDATOAttributRubriqueBdd("DOC_HEURE_MODIF", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 154, 4)] string private_hHeureModif = "";
        [BRIDATOAttributRubriqueBdd("DOC_B_AVALIDER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 220, 0)] bool private_bAvalider;
        [BRIDATOAttributRubriqueBdd("DOC_I_TYPE_SIGNATURE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 270, 0)] int private_iTypeSignature;
        [BRIDATOAttributRubriqueBdd("DOC_B_VERSIONNING", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 301, 0)] bool private_bVersionning;
        [BRIDATOAttributRubriqueBdd("CAMP_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 515, 10)] string private_sCampCode = "";
        [BRIDATOAttributRubriqueBdd("DOCBACK_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 515, 0)] long private_idDocback;
        [BRIDATOAttributRubriqueBdd("DOC_DOCKBACK_INFOPAGE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 515, 100)] string private_sDockbackInfopage = "";
        [BRIDATOAttributRubriqueBdd("DOC_I_TRAITEMENT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDLIBELLE2, true, false, 515, 0)] int private_iTraitement;

        /// <summary>
        /// Overrides the base method to return the table class paired with this record. Code
        /// holding only a BRIDATOEnr can reach BRIDATOTableDocument this way without naming the
        /// concrete record type.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDocument);
        }

        /// <summary>
        /// Returns only DOC_ID as text: a record with idId 42 gives "42", and a record whose id was
        /// never set gives "0". Two records with the same id therefore print the same, even if
        /// other fields differ.
        /// </summary>
        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }

            set
            {
                // The equality test comes first, so assigning the current value again stores
                // nothing and records no modification.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    // The literal is the private field's name, not the property's. Because the
                    // string is written by hand, renaming the field means updating this call too.
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sNom
        {
            get
            {
                return this.private_sNom;
            }

            set
            {
                // Null and "" are treated alike, so the getter never returns null. Assigning null
                // to a record whose name is already "" records no change.
                if (String.IsNullOrEmpty(value)) value = "";
                // The comparison runs before truncation. Suppose the stored name is the first 255
                // chars of a 300-char text, and that same 300-char text is assigned again. It
                // differs from the stored value, is cut back to the identical 255 chars, and is
                // still reported as a modification.
                if (value != this.private_sNom)
                {
                    // Excess characters are dropped silently and no exception is raised. A
                    // 300-char name keeps chars 0 to 254.
                    if (!String.IsNullOrEmpty(value) && value.Length > 255) value = value.Substring(0, 255);
                    this.private_sNom = value;
                    this.AjouteHistoriqueModification("private_sNom");
                }
            }
        }

        public BRIDATOEnrCollab oCollab
        {
            get
            {
                return this.private_oCollab;
            }

            // The setter does not check the assigned collaborator. Whatever reference the != test
            // treats as different is stored and reported, including null.
            set
            {
                if (value != this.private_oCollab)
                {
                    this.private_oCollab = value;
                    this.AjouteHistoriqueModification("private_oCollab");
                }
            }
        }

        public string dhDateCreat
        {
            get
            {
                return this.private_dhDateCreat;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dhDateCreat)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 14) value = value.Substring(0, 14);
                    this.private_dhDateCreat = value;
                    this.AjouteHistoriqueModification("private_dhDateCreat");
                }
            }
        }

        public string sMotsclef
        {
            get
            {
                return this.private_sMotsclef;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sMotsclef)
                {
                    // Substring(0, 65536) keeps exactly 65536 UTF-16 chars, so a surrogate pair
                    // split at that boundary is cut in half.
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536);
                    this.private_sMotsclef = value;
                    this.AjouteHistoriqueModification("private_sMotsclef");
                }
            }
        }

        public string sSujet
        {
            get
            {
                return this.private_sSujet;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sSujet)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536);
                    this.private_sSujet = value;
                    this.AjouteHistoriqueModification("private_sSujet");
                }
            }
        }

        public string sComment
        {
            get
            {
                return this.private_sComment;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sComment)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536);
                    this.private_sComment = value;
                    this.AjouteHistoriqueModification("private_sComment");
                }
            }
        }

        public long idDaaModele
        {
            get
            {
                return this.private_idDaaModele;
            }

            // The model id is a plain long with no check that it refers to anything. Only a
            // differing value is stored and reported.
            set
            {
                if (value != this.private_idDaaModele)
                {
                    this.private_idDaaModele = value;
                    this.AjouteHistoriqueModification("private_idDaaModele");
                }
            }
        }

        public string sChrono
        {
            get
            {
                return this.private_sChrono;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sChrono)
                {
                    // The chrono text is cut at 40 chars, independently of the numeric idChrono
                    // and the 10-char sChronogedCode. Setting one of the three never updates the
                    // others.
                    if (!String.IsNullOrEmpty(value) && value.Length > 40) value = value.Substring(0, 40);
                    this.private_sChrono = value;
                    this.AjouteHistoriqueModification("private_sChrono");
                }
            }
        }

        public long idChrono
        {
            get
            {
                return this.private_idChrono;
            }

            set
            {
                if (value != this.private_idChrono)
                {
                    this.private_idChrono = value;
                    this.AjouteHistoriqueModification("private_idChrono");
                }
            }
        }

        public string sChronogedCode
        {
            get
            {
                return this.private_sChronogedCode;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sChronogedCode)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sChronogedCode = value;
                    this.AjouteHistoriqueModification("private_sChronogedCode");
                }
            }
        }

        public int iNiveauArchive
        {
            get
            {
                return this.private_iNiveauArchive;
            }

            // No range is enforced. Any int, negative values included, is stored as long as it
            // differs from the current level.
            set
            {
                if (value != this.private_iNiveauArchive)
                {
                    this.private_iNiveauArchive = value;
                    this.AjouteHistoriqueModification("private_iNiveauArchive");
                }
            }
        }

        public string sColCodeArchive
        {
            get
            {
                return this.private_sColCodeArchive;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sColCodeArchive)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sColCodeArchive = value;
                    this.AjouteHistoriqueModification("private_sColCodeArchive");
                }
            }
        }

        public string dDateArchive
        {
            get
            {
                return this.private_dDateArchive;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateArchive)
                {
                    // The check runs only for a non-empty value that differs from the stored one.
                    // When it fails, the exception is thrown before the assignment, so the field
                    // keeps its old value and no modification is recorded. The message names which
                    // date was rejected.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de l'archivage) ");
                    this.private_dDateArchive = value;
                    this.AjouteHistoriqueModification("private_dDateArchive");
                }
            }
        }

        public decimal rChiffre1
        {
            get
            {
                return this.private_rChiffre1;
            }

            // Decimal equality compares numeric value and ignores scale. Assigning 1.00 over a
            // stored 1.0 therefore counts as no change: the stored 1.0 keeps its scale and nothing
            // is recorded.
            set
            {
                if (value != this.private_rChiffre1)
                {
                    this.private_rChiffre1 = value;
                    this.AjouteHistoriqueModification("private_rChiffre1");
                }
            }
        }

        public BRIDATOEnrCollab oCollabMODIF
        {
            get
            {
                return this.private_oCollabMODIF;
            }

            // This link is independent of dDateModif and hHeureModif. Setting the modifying
            // collaborator does not stamp a date or time, so callers must set all three
            // themselves.
            set
            {
                if (value != this.private_oCollabMODIF)
                {
                    this.private_oCollabMODIF = value;
                    this.AjouteHistoriqueModification("private_oCollabMODIF");
                }
            }
        }

        public string dDateModif
        {
            get
            {
                return this.private_dDateModif;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateModif)
                {
                    // The same DDMMYY check as the other dates applies here. "" skips the check
                    // and clears the stored date, which counts as a modification if a date was
                    // set.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de dernière modif) ");
                    this.private_dDateModif = value;
                    this.AjouteHistoriqueModification("private_dDateModif");
                }
            }
        }

        public string sColCodeImprime
        {
            get
            {
                return this.private_sColCodeImprime;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sColCodeImprime)
                {
                    // The code is only truncated to 10 chars. It is not tied to a
                    // BRIDATOEnrCollab, so nothing checks that the collaborator exists.
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sColCodeImprime = value;
                    this.AjouteHistoriqueModification("private_sColCodeImprime");
                }
            }
        }

        public string dDateImprime
        {
            get
            {
                return this.private_dDateImprime;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateImprime)
                {
                    // Print date uses the same DDMMYY validation as the other date fields. Callers
                    // must catch BRIDATOEnrExceptionDateInvalide when the value may come from
                    // user input.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de l'impression) ");
                    this.private_dDateImprime = value;
                    this.AjouteHistoriqueModification("private_dDateImprime");
                }
            }
        }

        public string s
        {
            get
            {
                return this.private_s;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_s)
                {
                    // DOC_MEMO follows the same 65536-char cut as the other memo fields.
                    if (!String.IsNullOrEmpty(value) && value.Length > 65536) value = value.Substring(0, 65536);
                    this.private_s = value;
                    this.AjouteHistoriqueModification("private_s");
                }
            }
        }

        public string sNomficOrigine
        {
            get
            {
                return this.private_sNomficOrigine;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sNomficOrigine)
                {
                    // The original file name is cut at 100 chars. For example, a 120-char path
                    // keeps only its first 100 chars, so the end of the name is what gets lost.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    this.private_sNomficOrigine = value;
                    this.AjouteHistoriqueModification("private_sNomficOrigine");
                }
            }
        }

        public string sType
        {
            get
            {
                return this.private_sType;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sType)
                {
                    // The type code is cut at 10 chars. Two longer codes that share their first 10
                    // chars end up stored identically.
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sType = value;
                    this.AjouteHistoriqueModification("private_sType");
                }
            }
        }

        public string sOrigine
        {
            get
            {
                return this.private_sOrigine;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sOrigine)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    this.private_sOrigine = value;
                    this.AjouteHistoriqueModification("private_sOrigine");
                }
            }
        }

        public long idTaille
        {
            get
            {
                return this.private_idTaille;
            }

            set
            {
                // The size is stored as given, with no check against the actual content. Zero and
                // negative values are accepted.
                if (value != this.private_idTaille)
                {
                    this.private_idTaille = value;
                    this.AjouteHistoriqueModification("private_idTaille");
                }
            }
        }

        public string sColCodeFax
        {
            get
            {
                return this.private_sColCodeFax;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sColCodeFax)
                {
                    // The fax collaborator code and dDateFax are set separately, and neither
                    // setter fills in the other.
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sColCodeFax = value;
                    this.AjouteHistoriqueModification("private_sColCodeFax");
                }
            }
        }

        public string dDateFax
        {
            get
            {
                return this.private_dDateFax;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateFax)
                {
                    // A non-empty value must pass DDMMYY validation, or the exception leaves the
                    // previous fax date in place.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date du FAX) ");
                    this.private_dDateFax = value;
                    this.AjouteHistoriqueModification("private_dDateFax");
                }
            }
        }

        public string sColCodeMail
        {
            get
            {
                return this.private_sColCodeMail;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sColCodeMail)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sColCodeMail = value;
                    this.AjouteHistoriqueModification("private_sColCodeMail");
                }
            }
        }

        public string dDateMail
        {
            get
            {
                return this.private_dDateMail;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateMail)
                {
                    // The mail date gets the same DDMMYY check. Clearing it with "" or null never
                    // throws.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date email) ");
                    this.private_dDateMail = value;
                    this.AjouteHistoriqueModification("private_dDateMail");
                }
            }
        }

        public bool bDiffusable
        {
            get
            {
                return this.private_bDiffusable;
            }

            set
            {
                // With only two states, a modification is recorded only when the flag actually
                // flips. Assigning false to a new record records nothing.
                if (value != this.private_bDiffusable)
                {
                    this.private_bDiffusable = value;
                    this.AjouteHistoriqueModification("private_bDiffusable");
                }
            }
        }

        public string sColCodeWww
        {
            get
            {
                return this.private_sColCodeWww;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sColCodeWww)
                {
                    // The web-publication code is a 10-char string like the other COL_CODE_*
                    // codes, set separately from dDateWww.
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sColCodeWww = value;
                    this.AjouteHistoriqueModification("private_sColCodeWww");
                }
            }
        }

        public string dDateWww
        {
            get
            {
                return this.private_dDateWww;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateWww)
                {
                    // The web-publication date is checked as DDMMYY. The exception is thrown
                    // before any state changes.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date derneir envoi sur site web) ");
                    this.private_dDateWww = value;
                    this.AjouteHistoriqueModification("private_dDateWww");
                }
            }
        }

        public string sColCodeCnx
        {
            get
            {
                return this.private_sColCodeCnx;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sColCodeCnx)
                {
                    // The connected-user code, dDateCnx and hHeureCnx are three independent
                    // setters. Each one validates or truncates only its own value.
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sColCodeCnx = value;
                    this.AjouteHistoriqueModification("private_sColCodeCnx");
                }
            }
        }

        public string dDateCnx
        {
            get
            {
                return this.private_dDateCnx;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateCnx)
                {
                    // A valid date can be stored without any time in hHeureCnx, and the reverse is
                    // also possible. No setter checks the pair together.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (date utilisateur connecte) ");
                    this.private_dDateCnx = value;
                    this.AjouteHistoriqueModification("private_dDateCnx");
                }
            }
        }

        public string hHeureCnx
        {
            get
            {
                return this.private_hHeureCnx;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_hHeureCnx)
                {
                    // Time fields are validated against HHMM through BRIDATOHeure and throw
                    // BRIDATOEnrExceptionHeureInvalide instead of the date exception. Empty still
                    // clears without a check.
                    if (!String.IsNullOrEmpty(value) && BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM) == false) throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (heure utilisateur connecte) ");
                    this.private_hHeureCnx = value;
                    this.AjouteHistoriqueModification("private_hHeureCnx");
                }
            }
        }

        public bool bNomade
        {
            get
            {
                return this.private_bNomade;
            }

            set
            {
                // A plain flag: the setter stores and reports only an actual change.
                if (value != this.private_bNomade)
                {
                    this.private_bNomade = value;
                    this.AjouteHistoriqueModification("private_bNomade");
                }
            }
        }

        public string dDateValid
        {
            get
            {
                return this.private_dDateValid;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_dDateValid)
                {
                    // The validation date gets the DDMMYY check. It is separate from sColCodeValid
                    // and bAvalider, which this setter leaves untouched.
                    if (!String.IsNullOrEmpty(value) && BRIDATODate.DateValide(value, BRIDATODate.Format.DDMMYY) == false) throw new BRIDATOEnrExceptionDateInvalide("Date invalide (Date de validation) ");
                    this.private_dDateValid = value;
                    this.AjouteHistoriqueModification("private_dDateValid");
                }
            }
        }

        public string sColCodeValid
        {
            get
            {
                return this.private_sColCodeValid;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sColCodeValid)
                {
                    // Unlike every other COL_CODE_* setter, which cuts at 10, this one cuts at
                    // 100, matching the column's declared length.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    this.private_sColCodeValid = value;
                    this.AjouteHistoriqueModification("private_sColCodeValid");
                }
            }
        }

        public int iIndexe
        {
            get
            {
                return this.private_iIndexe;
            }

            set
            {
                // Any int is accepted as the indexing value. Only a change from the stored value
                // is stored and reported.
                if (value != this.private_iIndexe)
                {
                    this.private_iIndexe = value;
                    this.AjouteHistoriqueModification("private_iIndexe");
                }
            }
        }

        public string hHeureModif
        {
            get
            {
                return this.private_hHeureModif;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_hHeureModif)
                {
                    // The modification time is checked as HHMM through BRIDATOHeure, and a failure
                    // throws BRIDATOEnrExceptionHeureInvalide. The stored time and the
                    // modification record stay as they were.
                    if (!String.IsNullOrEmpty(value) && BRIDATOHeure.HeureValide(value, BRIDATOHeure.Format.HHMM) == false) throw new BRIDATOEnrExceptionHeureInvalide("Heure  invalide (Heure de modification) ");
                    this.private_hHeureModif = value;
                    this.AjouteHistoriqueModification("private_hHeureModif");
                }
            }
        }

        public bool bAvalider
        {
            get
            {
                return this.private_bAvalider;
            }

            set
            {
                // This flag is independent of dDateValid and sColCodeValid. Clearing it does not
                // clear them.
                if (value != this.private_bAvalider)
                {
                    this.private_bAvalider = value;
                    this.AjouteHistoriqueModification("private_bAvalider");
                }
            }
        }

        public int iTypeSignature
        {
            get
            {
                return this.private_iTypeSignature;
            }

            set
            {
                // The signature type is a raw int with no check on which values are allowed.
                if (value != this.private_iTypeSignature)
                {
                    this.private_iTypeSignature = value;
                    this.AjouteHistoriqueModification("private_iTypeSignature");
                }
            }
        }

        public bool bVersionning
        {
            get
            {
                return this.private_bVersionning;
            }

            set
            {
                // A plain flag: repeating the current value records nothing.
                if (value != this.private_bVersionning)
                {
                    this.private_bVersionning = value;
                    this.AjouteHistoriqueModification("private_bVersionning");
                }
            }
        }

        public string sCampCode
        {
            get
            {
                return this.private_sCampCode;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sCampCode)
                {
                    // The campaign code is cut at 10 chars, like the other short codes.
                    if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10);
                    this.private_sCampCode = value;
                    this.AjouteHistoriqueModification("private_sCampCode");
                }
            }
        }

        public long idDocback
        {
            get
            {
                return this.private_idDocback;
            }

            set
            {
                // The id is stored as given, with no check against sDockbackInfopage or sCampCode.
                if (value != this.private_idDocback)
                {
                    this.private_idDocback = value;
                    this.AjouteHistoriqueModification("private_idDocback");
                }
            }
        }

        public string sDockbackInfopage
        {
            get
            {
                return this.private_sDockbackInfopage;
            }

            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != this.private_sDockbackInfopage)
                {
                    // The info-page text is cut at 100 chars. Null becomes "", as in every text
                    // setter.
                    if (!String.IsNullOrEmpty(value) && value.Length > 100) value = value.Substring(0, 100);
                    this.private_sDockbackInfopage = value;
                    this.AjouteHistoriqueModification("private_sDockbackInfopage");
                }
            }
        }

        public int iTraitement
        {
            get
            {
                return this.private_iTraitement;
            }

            set
            {
                // Like every numeric setter in the class, this one compares, stores and reports
                // only when the value differs.
                if (value != this.private_iTraitement)
                {
                    this.private_iTraitement = value;
                    this.AjouteHistoriqueModification("private_iTraitement");
                }
            }
        }
    }
}
