/*
 * Describes a database column on a field or property: its name, primary-key flag, default SQL
 * value, table-alias use, nullability, base version, length, searchability and input type. The
 * main constructor normalises the default so that ValeurSQL is never null after construction, and
 * haveDefaultValue tells whether a real default remains. The shorter constructors all chain into
 * it with fixed values for the arguments they omit. ACDSQLConst holds only three distinct values,
 * every other name being an alias of one of them. A set of properties maps the named-argument
 * names that callers use onto the underlying fields.
 */
using System;
using System.Reflection;

namespace BRIDATO.SQL
{
    [Serializable()]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class BRIDATOAttributRubriqueBdd : System.Attribute
    {
        public string sNomRubrique;
        public FieldInfo property = null; // Le champ obtenu par Réflexion.
        public int iPos;
        public bool bClePrimaire;

        /// <summary>
        /// Only Aucune, NOW and Null are distinct values; each alias compares equal to its target,
        /// so a default of EstNull or DBNull is handled exactly like Null by the constructor.
        /// </summary>
        public enum ACDSQLConst
        {
            Aucune = 0,
            NOW = 1,
            Null = 2,
            // Autres noms des trois valeurs employés par les appelants, chacun selon son sens :
            // maintenant
            BRIDATOTimestamp = NOW, CURRENT_TIMESTAMP = NOW, DATEHEURE = NOW, ForceNow = NOW,
            Maintenant = NOW, Timestamp = NOW, TimestampNow = NOW, TimestampRecord = NOW,
            UTILISE_PAR_CLIENT_DEFAUT_TIMESTP = NOW, YYYYMMDDHHMMSS = NOW, cDATETIME = NOW,
            // valeur nulle
            BRIDATO_NULL = Null, CS_NULL = Null, DBNull = Null, EstNull = Null, GUILLEMETS_NULL = Null,
            NUL = Null, NULL = Null, Nul = Null, STRNULL = Null, _NULL = Null, _SQLNULL = Null,
            vbNullString = Null,
            // pas de valeur par défaut
            ACDLIBELLE2 = Aucune, ACDSQLIdentity = Aucune, ACDSQLNONE = Aucune, ACDSQLNe = Aucune,
            ACDSQL_None = Aucune, APPLIEDVALUE = Aucune, AUCUN = Aucune, AUCUNE = Aucune,
            AUCUNVAL = Aucune, AUTO = Aucune, AUTOINCREMENT = Aucune,
            AUTO_INCREMENTATION_SI_VALEUR_NULLE_A_LA_CREATION = Aucune, Aucun = Aucune,
            AucuneValeur = Aucune, AutoI = Aucune, BOOLEAN = Aucune, BRIDATO_0 = Aucune, Blanc = Aucune,
            Chaine = Aucune, ChampNonNull = Aucune, DECIMAL = Aucune, DEFAULT = Aucune, Default = Aucune,
            Defaut = Aucune, EMPTY = Aucune, Force0 = Aucune, ID = Aucune, IDENTITE_UTILISATEUR = Aucune,
            INT32 = Aucune, INT64 = Aucune, IS_NOT_NULL = Aucune, Incrementation = Aucune,
            LigneVide = Aucune, NEAntiSlashZero = Aucune, NONE = Aucune, NORMAL = Aucune, NOSET = Aucune,
            NOTNULL = Aucune, NOTNULLABLE = Aucune, NOT_NULL = Aucune, No = Aucune, NonChange = Aucune,
            None = Aucune, NotCreateNotUpdateNotOrderByNotTransformColumn = Aucune, NotNull = Aucune,
            OBLIGATOIRE = Aucune, PAS_DE_DEFAUT = Aucune, PAS_DE_VALEUR_SQL = Aucune, PasDeNull = Aucune,
            PasDeValeurParDefaut = Aucune, PasNull = Aucune, RIEN = Aucune, Rien = Aucune,
            SQLCONSTRAINT_DEFAULT = Aucune, SQLCONSTRAINT_NONE = Aucune, SQLNumerique = Aucune,
            SQLTexte = Aucune, SQL_PAS = Aucune, SQL_VIDE = Aucune, TEXT = Aucune,
            UTILISE_PAR_CLIENT = Aucune, VARCHAR = Aucune, VIDE = Aucune, auto_increment = Aucune,
            cINDIFFERENT = Aucune, cNON = Aucune, cSqlParamDef = Aucune, columntype_identity = Aucune,
            columntype_integer = Aucune, columntype_varchar = Aucune, defaut = Aucune, eDefaut = Aucune,
            eDefautAutoIdentifiant = Aucune, eEntier = Aucune, rien = Aucune, tsInt = Aucune,
            tsObligatoire = Aucune, zero = Aucune
        }

        /// <summary>
        /// True unless the normalised default ended as Aucune; the Defaut setter forces it to true
        /// whatever value it is given.
        /// </summary>
        private bool _haveDefaultValue;

        public bool haveDefaultValue
        {
            get { return _haveDefaultValue; }
        }

        /// <summary>
        /// Holds either the caller's default object or an ACDSQLConst value.
        /// </summary>
        public object ValeurSQL;


        public bool bAvecAliasDeTable;

        public bool bNullable;

        public int iVersionBase;
        public int iLongueur;
        public bool bRecherchable;
        public BRIDATORubriqueBddType typeRubrique;

        /// <summary>
        /// Type de saisie d'une rubrique (alphanumérique, en majuscules sur n caractères, booléen, entier)
        /// </summary>
        public enum BRIDATORubriqueBddType
        {
            alpha, alpha4Maj, alpha5Maj, alpha9Maj, alpha20Maj, booleen, logique, nombreEntier
        }

        // Noms des arguments nommés employés par les appelants
        public int csStringLength { get { return iLongueur; } set { iLongueur = value; } }
        public int Longueur { get { return iLongueur; } set { iLongueur = value; } }
        /// <summary>
        /// Index and the constructor's pintPositionTable both write iVersionBase.
        /// </summary>
        public int Index { get { return iVersionBase; } set { iVersionBase = value; } }
        public bool EstIdentifiant { get { return bClePrimaire; } set { bClePrimaire = value; } }
        /// <summary>
        /// Unlike the constructor, this setter does no normalisation: assigning null or Aucune
        /// still leaves haveDefaultValue true.
        /// </summary>
        public object Defaut { get { return ValeurSQL; } set { ValeurSQL = value; _haveDefaultValue = true; } }

        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire = false, object defaut = null, bool pbAvecAliasDeTable = true, bool pbNullable = false, int pintPositionTable = 0, int pintTaille = 0, bool searchable = false)
        {
            sNomRubrique = psNomRubrique;
            bClePrimaire = pbClePrimaire;
            ValeurSQL = defaut;
            bRecherchable = searchable;
            bAvecAliasDeTable = pbAvecAliasDeTable;
            bNullable = pbNullable;
            _haveDefaultValue = true;

            // Turning null into Aucune lets the following checks work on the enum alone.
            if (ValeurSQL == null)
            {
                ValeurSQL = ACDSQLConst.Aucune;
            }

            //	Si la valeur SQL est Null et que l'attribut
		    //  n'est pas nullable, on remet la valeur
		    //  à Aucune
            if (ValeurSQL is ACDSQLConst && (ACDSQLConst)ValeurSQL == ACDSQLConst.Null && !bNullable )
            {
                ValeurSQL = ACDSQLConst.Aucune;
            }

            // Runs after the Null rewrite, so on a non-nullable column a Null default also ends up
            // with no default. For example, defaut DBNull with pbNullable false becomes Aucune and
            // haveDefaultValue false, while pbNullable true keeps Null and haveDefaultValue true.
            if (ValeurSQL is ACDSQLConst && ((ACDSQLConst)ValeurSQL) == ACDSQLConst.Aucune)
            {
                _haveDefaultValue = false;
            }
            // The position argument is stored as the base version and pintTaille as the length;
            // both default to 0.
            iVersionBase = pintPositionTable;
            iLongueur = pintTaille;
        }

        /// <summary>
        /// Rubrique sans valeur par défaut : version de la base et longueur.
        /// </summary>
        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire, int pintPositionTable, int pintTaille)
            : this(psNomRubrique, pbClePrimaire, null, true, false, pintPositionTable, pintTaille)
        {
        }

        /// <summary>
        /// Rubrique avec valeur par défaut et version de la base.
        /// </summary>
        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire, object defaut, int pintPositionTable)
            : this(psNomRubrique, pbClePrimaire, defaut, true, false, pintPositionTable)
        {
        }

        /// <summary>
        /// No default value; the column uses the table alias, is not nullable, has version 0 and
        /// takes the given length.
        /// </summary>
        public BRIDATOAttributRubriqueBdd(string sBrut, int iLongueur, bool bClef = false)
            : this(sBrut, bClef, null, true, false, 0, iLongueur)
        {
        }

        /// <summary>
        /// Position and size are not passed, so iVersionBase and iLongueur stay 0.
        /// </summary>
        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire, object defaut, bool pbAvecAliasDeTable, bool pbNullable, BRIDATORubriqueBddType ptypeRubrique)
            : this(psNomRubrique, pbClePrimaire, defaut, pbAvecAliasDeTable, pbNullable)
        {
            typeRubrique = ptypeRubrique;
        }

        /// <summary>
        /// Returns the bare column name, without table or alias.
        /// </summary>
        public override string ToString()
        {
            return sNomRubrique;
        }
    }
}
