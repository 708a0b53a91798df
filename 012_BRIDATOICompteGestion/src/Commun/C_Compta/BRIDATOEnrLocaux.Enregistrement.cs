/*
 * Maps one row of the LOCAUX table to a record object. Each private field carries the column it is
 * bound to and, for some, a default value, and values change only through the public properties.
 * Every string setter turns null into "", compares the result with the stored value, cuts an
 * over-long value to the column width, and then calls AjouteHistoriqueModification with the
 * private field's name, so the base record knows which columns changed. The boolean, double and
 * integer setters use the same compare-then-record pattern without trimming. getTypeBRIDATOTable
 * pairs the record with BRIDATOTableLocaux, and ToString exposes the identifier.
 */
using System;

using Newtonsoft.Json;

using BRIDATO.SQL;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;

using BRIDATO.ICompte.Gestion.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Enregistrement décrivant les locaux gérés.
    /// </summary>
    [BRIDATOAttributTableBdd("LOCAUX", false, false)]
    public class BRIDATOEnrLocaux : BRIDATOEnr
    {

        /// <summary>
        /// The boolean and surface columns take a textual default ("false" or "0") as their third
        /// attribute argument; the C# fields themselves start at false and 0.0, which agree with
        /// those defaults.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOC_PARKING", false
                                , @"false")]
        private bool private_bParking;

        [BRIDATOAttributRubriqueBdd("LOC_SOUSSOL", false
                                , @"false")]
        private bool private_bSoussol;

        /// <summary>
        /// Surfaces are stored as double, with no unit or range check anywhere in this class, so a
        /// negative or fractional value is kept exactly as given.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOC_SURF_PRINC", false
                                , @"0")]
        private double private_rSurfPrinc;

        [BRIDATOAttributRubriqueBdd("LOC_SURF_SEC_COUV", false
                                , @"0")]
        private double private_rSurfSecCouv;

        [BRIDATOAttributRubriqueBdd("LOC_SURF_SEC_NON_COUV", false
                                , @"0")]
        private double private_rSurfSecNonCouv;

        [BRIDATOAttributRubriqueBdd("LOC_SURF_PARK_COUV", false
                                , @"0")]
        private double private_rSurfParkCouv;

        [BRIDATOAttributRubriqueBdd("LOC_SURF_PARK_NON_COUV", false
                                , @"0")]
        private double private_rSurfParkNonCouv;

        /// <summary>
        /// LOC_ID is the only field here that passes true as the second attribute argument, and
        /// ToString returns it as the primary key. Its third argument is the auto-increment
        /// constant rather than a literal default.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOC_ID", true
                                , BRIDATOAttributRubriqueBdd.ACDSQLConst.AUTO_INCREMENTATION_SI_VALEUR_NULLE_A_LA_CREATION)]
        private int private_iId;

        /// <summary>
        /// String fields with no default argument start as "" from their initialiser, so the
        /// getters never return null, even before any setter has run.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOC_INVARIANT", false)]
        private string private_sInvariant = @"";

        [BRIDATOAttributRubriqueBdd("LOC_REFERENCE", false)]
        private string private_sReference = @"";

        [BRIDATOAttributRubriqueBdd("LOC_CAB", false)]
        private string private_sCab = @"";

        [BRIDATOAttributRubriqueBdd("LOC_DOS", false)]
        private string private_sDos = @"";

        /// <summary>
        /// The column default is a single space, whereas a new object holds "" until sOccupation is
        /// set; both fit the one-character limit the setter applies.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOC_OCCUPATION", false
                                , @" ")]
        private string private_sOccupation = @"";

        [BRIDATOAttributRubriqueBdd("LOC_ADR1", false)]
        private string private_sAdr1 = @"";

        [BRIDATOAttributRubriqueBdd("LOC_ADR2", false)]
        private string private_sAdr2 = @"";

        [BRIDATOAttributRubriqueBdd("LOC_DESCR_LOT", false)]
        private string private_sDescrLot = @"";
        
        [BRIDATOAttributRubriqueBdd("LOC_SIREN", false)]
        private string private_sSiren = @"";

        [BRIDATOAttributRubriqueBdd("LOC_NOM_DENOM", false)]
        private string private_sNomDenom = @"";

        [BRIDATOAttributRubriqueBdd("LOC_PRENOM_SUITE", false)]
        private string private_sPrenomSuite = @"";

        [BRIDATOAttributRubriqueBdd("LOC_TITRE_FJ", false)]
        private string private_sTitreFj = @"";

        /// <summary>
        /// These five fields keep the OCFI_ column prefix while living in the LOCAUX table; their
        /// properties follow the same null, width and change-tracking rules as the LOC_ ones.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("OCFI_ROF", false)]
        private string private_sOcfiRof = @"";

        [BRIDATOAttributRubriqueBdd("OCFI_ACTIVITE", false)]
        private string private_sOcfiActivite = @"";

        [BRIDATOAttributRubriqueBdd("OCFI_ADR_NUMVOIE", false)]
        private string private_sOcfiAdrNumvoie = @"";

        [BRIDATOAttributRubriqueBdd("OCFI_ADR_COMPL", false)]
        private string private_sOcfiAdrCompl = @"";

        [BRIDATOAttributRubriqueBdd("OCFI_ADR_CP", false)]
        private string private_sOcfiAdrCp = @"";

        [BRIDATOAttributRubriqueBdd("OCFI_ADR_VILLE", false)]
        private string private_sOcfiAdrVille = @"";

        /// <summary>
        /// The revised category and the cadastral fields have the narrowest widths in the class,
        /// from 2 to 4 characters, and their setters enforce those widths.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("LOC_CATEG_REVISE", false)]
        private string private_sCategRevise = @"";
        
        [BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_DEPART", false)]
        private string private_sCadastralDepart = @"";

        [BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_COMMUNE", false)]
        private string private_sCadastralCommune = @"";

        [BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_PREFIXE_SEC", false)]
        private string private_sCadastralPrefixeSec = @"";

        [BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_SEC", false)]
        private string private_sCadastralSec = @"";

        [BRIDATOAttributRubriqueBdd("LOC_CADASTRAL_NUM_PLAN", false)]
        private string private_sCadastralNumPlan = @"";

        /// <summary>
        /// Enregistrement décrivant les locaux gérés.
        /// </summary>
        public BRIDATOEnrLocaux()
            : base()
        {
        }
        /// <summary>
        /// Renvoie le type BRIDATOTable particulier à l'enregistrement.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            // A typeof value is returned, so no table instance is created here; it ties this
            // record class to BRIDATOTableLocaux.
            return typeof(BRIDATOTableLocaux);
        }

        /// <summary>
        /// Invariant fiscal du local.
        /// </summary>
        public string sInvariant
        {
            // The getter returns the stored field directly; since the setter never stores null,
            // callers always get a string, "" at worst.
            get { return this.private_sInvariant; }
            set
            {
                // Null and "" are both folded into "" first, so assigning null to an invariant
                // that is already empty counts as no change and records nothing.
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                // The comparison runs before trimming. If the stored value has 70 characters and
                // the caller passes those same 70 plus one more, the values differ, the new one is
                // cut back to the identical 70, and a modification is still recorded.
                if (value != this.private_sInvariant)
                {
                    // The width check applies only to non-empty values; an empty value has length
                    // 0 and passes through untouched.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 70)
                    {
                        // Characters beyond the 70th are dropped silently, with no error: a
                        // 75-character invariant is stored as its first 70.
                        value = value.Substring(0, 70);
                    }
                    this.private_sInvariant = value;
                    // The argument is the private field's name, spelled exactly as the field.
                    // Every setter in this class follows that convention, so renaming a field
                    // means editing its matching literal.
                    this.AjouteHistoriqueModification("private_sInvariant");
                }
            }
        }

        /// <summary>
        /// Référence du local apparaissant sur l'avis (vient du lot CDC).
        /// </summary>
        public string sReference
        {
            get { return this.private_sReference; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                // This setter uses the same compare-before-trim order as sInvariant: equality is
                // tested on the untrimmed value, so an over-long input whose first 70 characters
                // match the stored value still logs a change.
                if (value != this.private_sReference)
                {
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 70)
                    {
                        // The reference shares the invariant's 70-character width; anything longer
                        // keeps only its first 70 characters.
                        value = value.Substring(0, 70);
                    }
                    this.private_sReference = value;
                    this.AjouteHistoriqueModification("private_sReference");
                }
            }
        }

        /// <summary>
        /// Cab.
        /// </summary>
        public string sCab
        {
            get { return this.private_sCab; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sCab)
                {
                    // Cab is limited to 10 characters: "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ".
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sCab = value;
                    this.AjouteHistoriqueModification("private_sCab");
                }
            }
        }

        /// <summary>
        /// Dos.
        /// </summary>
        public string sDos
        {
            get { return this.private_sDos; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sDos)
                {
                    // Dos uses the same 10-character limit as sCab, trimmed only after the change
                    // check.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sDos = value;
                    this.AjouteHistoriqueModification("private_sDos");
                }
            }
        }

        /// <summary>
        /// Occupation.
        /// </summary>
        public string sOccupation
        {
            get { return this.private_sOccupation; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sOccupation)
                {
                    // Occupation holds one character at most, which matches the single-space
                    // column default: "XYZ" is stored as "X".
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        value = value.Substring(0, 1);
                    }
                    this.private_sOccupation = value;
                    // The history entry is added only after the trimmed value is stored, so the
                    // field never holds more than one character when the modification is logged.
                    this.AjouteHistoriqueModification("private_sOccupation");
                }
            }
        }

        /// <summary>
        /// Ces locaux sont-ils bien un parking.
        /// </summary>
        public bool bParking
        {
            get { return this.private_bParking; }
            set
            {
                // The flag is written and logged only when it actually flips; assigning the same
                // value twice records nothing the second time.
                if (value != this.private_bParking)
                {
                    this.private_bParking = value;
                    this.AjouteHistoriqueModification("private_bParking");
                }
            }
        }

        /// <summary>
        /// Il y a-t-il une surface de parking en sous-sol incluse dans la surface principale.
        /// </summary>
        public bool bSoussol
        {
            get { return this.private_bSoussol; }
            set
            {
                // The same flip-only rule as bParking applies; nothing in this class ties bSoussol
                // to bParking or to the surface values.
                if (value != this.private_bSoussol)
                {
                    this.private_bSoussol = value;
                    this.AjouteHistoriqueModification("private_bSoussol");
                }
            }
        }
        /// <summary>
        /// Adresse d'envoi ligne 1 
        /// (avant pour rétro-compatibilité).
        /// </summary>
        public string sAdr1
        {
            get { return this.private_sAdr1; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sAdr1)
                {
                    // Each address line is capped at 35 characters. A longer line loses its tail
                    // rather than spilling over into sAdr2.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sAdr1 = value;
                    this.AjouteHistoriqueModification("private_sAdr1");
                }
            }
        }
        /// <summary>
        /// Adresse d'envoi ligne 2
        /// (avant pour rétro-compatibilité).
        /// </summary>
        public string sAdr2
        {
            get { return this.private_sAdr2; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sAdr2)
                {
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sAdr2 = value;
                    this.AjouteHistoriqueModification("private_sAdr2");
                }
            }
        }
        /// <summary>
        /// Description du lot pour un état lisible.
        /// </summary>
        public string sDescrLot
        {
            get { return this.private_sDescrLot; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                // sDescrLot is the only string property here with no width cap, so a value of any
                // length reaches the field; only the null-to-"" rule and the change check apply.
                if (value != this.private_sDescrLot)
                {
                    this.private_sDescrLot = value;
                    this.AjouteHistoriqueModification("private_sDescrLot");
                }
            }
        }
        /// <summary>
        /// SIREN.
        /// </summary>
        public string sSiren
        {
            get { return this.private_sSiren; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sSiren)
                {
                    // SIREN is capped at 9 characters with no check on the content: "1234567890"
                    // is stored as "123456789", and letters are kept as given.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 9)
                    {
                        value = value.Substring(0, 9);
                    }
                    this.private_sSiren = value;
                    this.AjouteHistoriqueModification("private_sSiren");
                }
            }
        }
        /// <summary>
        /// Nom dénom.
        /// </summary>
        public string sNomDenom
        {
            get { return this.private_sNomDenom; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sNomDenom)
                {
                    // The name, first-name and title fields share the 35-character limit used for
                    // the address lines.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sNomDenom = value;
                    this.AjouteHistoriqueModification("private_sNomDenom");
                }
            }
        }
        /// <summary>
        /// Prénom suite.
        /// </summary>
        public string sPrenomSuite
        {
            get { return this.private_sPrenomSuite; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sPrenomSuite)
                {
                    // The first-name field is trimmed to 35 characters independently of sNomDenom,
                    // with no combined-length check.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sPrenomSuite = value;
                    this.AjouteHistoriqueModification("private_sPrenomSuite");
                }
            }
        }
        /// <summary>
        /// Titre FJ.
        /// </summary>
        public string sTitreFj
        {
            get { return this.private_sTitreFj; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sTitreFj)
                {
                    // The title field has the same 35-character cap and compare-before-trim order
                    // as the other name fields.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sTitreFj = value;
                    this.AjouteHistoriqueModification("private_sTitreFj");
                }
            }
        }
        /// <summary>
        /// Indique si l'activité est suivie par OCFI.
        /// <para>sOcfiRof en contient le num.</para>
        /// </summary>
        public string sOcfiRof
        {
            get { return this.private_sOcfiRof; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sOcfiRof)
                {
                    // The OCFI reference is capped at 13 characters: a 15-character input keeps
                    // its first 13.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 13)
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sOcfiRof = value;
                    this.AjouteHistoriqueModification("private_sOcfiRof");
                }
            }
        }
        /// <summary>
        /// Sigle ou nom de l'activité pour suvi.
        /// </summary>
        public string sOcfiActivite
        {
            get { return this.private_sOcfiActivite; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sOcfiActivite)
                {
                    // The activity label is capped at 30 characters, the only 30-character width
                    // in the class.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 30)
                    {
                        value = value.Substring(0, 30);
                    }
                    this.private_sOcfiActivite = value;
                    this.AjouteHistoriqueModification("private_sOcfiActivite");
                }
            }
        }
        /// <summary>
        /// Adresse d'envoi numéro de voie.
        /// </summary>
        public string sOcfiAdrNumvoie
        {
            get { return this.private_sOcfiAdrNumvoie; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sOcfiAdrNumvoie)
                {
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        // The OCFI street-number field takes up to 35 characters, the same as the
                        // full address lines, so it is not restricted to a short number.
                        value = value.Substring(0, 35);
                    }
                    this.private_sOcfiAdrNumvoie = value;
                    this.AjouteHistoriqueModification("private_sOcfiAdrNumvoie");
                }
            }
        }
        /// <summary>
        /// Adresse d'envoi complément.
        /// </summary>
        public string sOcfiAdrCompl
        {
            get { return this.private_sOcfiAdrCompl; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sOcfiAdrCompl)
                {
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sOcfiAdrCompl = value;
                    this.AjouteHistoriqueModification("private_sOcfiAdrCompl");
                }
            }
        }
        /// <summary>
        /// Adresse d'envoi code postal.
        /// </summary>
        public string sOcfiAdrCp
        {
            get { return this.private_sOcfiAdrCp; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sOcfiAdrCp)
                {
                    // The postal code accepts up to 17 characters with no format check, so "75001"
                    // is kept as is and longer mixed text is cut at 17.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 17)
                    {
                        value = value.Substring(0, 17);
                    }
                    this.private_sOcfiAdrCp = value;
                    this.AjouteHistoriqueModification("private_sOcfiAdrCp");
                }
            }
        }
        /// <summary>
        /// Adresse d'envoi ville.
        /// </summary>
        public string sOcfiAdrVille
        {
            get { return this.private_sOcfiAdrVille; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sOcfiAdrVille)
                {
                    // The city shares the 35-character width of the other OCFI address parts
                    // except the postal code.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 35)
                    {
                        value = value.Substring(0, 35);
                    }
                    this.private_sOcfiAdrVille = value;
                    this.AjouteHistoriqueModification("private_sOcfiAdrVille");
                }
            }
        }
        /// <summary>
        /// Surface du local principal.
        /// </summary>
        public double rSurfPrinc
        {
            get { return this.private_rSurfPrinc; }
            set
            {
                // The test uses != on double, and NaN never equals itself: assigning NaN twice
                // logs a modification each time, while assigning 12.5 twice logs only once.
                if (value != this.private_rSurfPrinc)
                {
                    this.private_rSurfPrinc = value;
                    this.AjouteHistoriqueModification("private_rSurfPrinc");
                }
            }
        }
        /// <summary>
        /// Surface couverte du local secondaire.
        /// </summary>
        public double rSurfSecCouv
        {
            get { return this.private_rSurfSecCouv; }
            set
            {
                // The covered and uncovered secondary surfaces are set independently; nothing here
                // sums them or checks them against rSurfPrinc.
                if (value != this.private_rSurfSecCouv)
                {
                    this.private_rSurfSecCouv = value;
                    this.AjouteHistoriqueModification("private_rSurfSecCouv");
                }
            }
        }
        /// <summary>
        /// Surface non couverte du local secondaire.
        /// </summary>
        public double rSurfSecNonCouv
        {
            get { return this.private_rSurfSecNonCouv; }
            set
            {
                if (value != this.private_rSurfSecNonCouv)
                {
                    this.private_rSurfSecNonCouv = value;
                    this.AjouteHistoriqueModification("private_rSurfSecNonCouv");
                }
            }
        }
        /// <summary>
        /// Surface couverte du local parking.
        /// </summary>
        public double rSurfParkCouv
        {
            get { return this.private_rSurfParkCouv; }
            set
            {
                // The parking surfaces have no link in this class to bParking or bSoussol; any
                // combination of values is accepted.
                if (value != this.private_rSurfParkCouv)
                {
                    this.private_rSurfParkCouv = value;
                    this.AjouteHistoriqueModification("private_rSurfParkCouv");
                }
            }
        }
        /// <summary>
        /// Surface non couvertedu local parking.
        /// </summary>
        public double rSurfParkNonCouv
        {
            get { return this.private_rSurfParkNonCouv; }
            set
            {
                // The change check uses exact double equality, so 10.0 and 10.000000001 count as
                // different and the second assignment is logged.
                if (value != this.private_rSurfParkNonCouv)
                {
                    this.private_rSurfParkNonCouv = value;
                    this.AjouteHistoriqueModification("private_rSurfParkNonCouv");
                }
            }
        }
        /// <summary>
        /// code catégorie du local revisé
        /// </summary>
        public string sCategRevise
        {
            get { return this.private_sCategRevise; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sCategRevise)
                {
                    // The revised category keeps at most 4 characters: "ABCDE" becomes "ABCD".
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCategRevise = value;
                    this.AjouteHistoriqueModification("private_sCategRevise");
                }
            }
        }

        /// <summary>
        /// Ref. Cad. : Code départment
        /// </summary>
        public string sCadastralDepart
        {
            get { return this.private_sCadastralDepart; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sCadastralDepart)
                {
                    // The department code keeps at most 4 characters, and shorter values are
                    // stored without padding.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCadastralDepart = value;
                    this.AjouteHistoriqueModification("private_sCadastralDepart");
                }
            }
        }

        /// <summary>
        /// Ref. Cad. : Code Commune.
        /// </summary>
        public string sCadastralCommune
        {
            get { return this.private_sCadastralCommune; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sCadastralCommune)
                {
                    // The commune code is cut to 3 characters: "12345" becomes "123".
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sCadastralCommune = value;
                    this.AjouteHistoriqueModification("private_sCadastralCommune");
                }
            }
        }


        /// <summary>
        /// Ref. Cad. : Code Prefixe de section.
        /// </summary>
        public string sCadastralPrefixeSec
        {
            get { return this.private_sCadastralPrefixeSec; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sCadastralPrefixeSec)
                {
                    // The section prefix is also limited to 3 characters, trimmed after the change
                    // comparison.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 3)
                    {
                        value = value.Substring(0, 3);
                    }
                    this.private_sCadastralPrefixeSec = value;
                    this.AjouteHistoriqueModification("private_sCadastralPrefixeSec");
                }
            }
        }
        /// <summary>
        /// Ref. Cad. : Code section.
        /// </summary>
        public string sCadastralSec
        {
            get { return this.private_sCadastralSec; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sCadastralSec)
                {
                    // The section code is the narrowest field in the class, at 2 characters: "ABC"
                    // becomes "AB".
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        value = value.Substring(0, 2);
                    }
                    this.private_sCadastralSec = value;
                    this.AjouteHistoriqueModification("private_sCadastralSec");
                }
            }
        }

        /// <summary>
        /// Ref. Cad. : Code numero de plan.
        /// </summary>
        public string sCadastralNumPlan
        {
            get { return this.private_sCadastralNumPlan; }
            set
            {
                if (System.String.IsNullOrEmpty(value))
                {
                    value = @"";
                }
                if (value != this.private_sCadastralNumPlan)
                {
                    // The plan number keeps at most 4 characters, so "12345" becomes "1234";
                    // shorter values such as "12" are not padded.
                    if (!System.String.IsNullOrEmpty(value) && value.Length > 4)
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCadastralNumPlan = value;
                    this.AjouteHistoriqueModification("private_sCadastralNumPlan");
                }
            }
        }

        /// <summary>
        /// Retourne la clé primaire.
        /// </summary>
        public override string ToString()
        {
            // Returns the identifier as text, which is "0" for a record whose iId was never set,
            // because the field starts at the int default.
            return this.private_iId.ToString();
        }
        /// <summary>
        /// Identifiant unique incrémenté automatiquement.
        /// </summary>
        public int iId
        {
            get { return this.private_iId; }
            set
            {
                // Changing the identifier is logged like any other column, so giving a new record
                // an id marks private_iId as modified.
                if (value != this.private_iId)
                {
                    this.private_iId = value;
                    this.AjouteHistoriqueModification("private_iId");
                }
            }
        }
    }
}
