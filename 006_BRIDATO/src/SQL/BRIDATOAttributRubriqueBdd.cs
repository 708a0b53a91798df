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

        public enum BRINORELConst
        {
            Aucune = 0,
            NOW = 1,
            Null = 2
        }

        private bool _haveDefaultValue;

        public bool haveDefaultValue
        {
            get { return _haveDefaultValue; }
        }

        public object ValeurSQL;


        public bool bAvecAliasDeTable;

        public bool bNullable;

        public int iVersionBase;
        public int iLongueur;

        /// <summary>
        /// Null pValeurSQL means no default. Null is accepted only on nullable columns, otherwise
        /// it falls back to Aucune. Any value other than Aucune counts as a default.
        /// </summary>
        public BRIDATOAttributRubriqueBdd(string psNomRubrique, bool pbClePrimaire = false, object pValeurSQL = null, bool pbAvecAliasDeTable = true, bool pbNullable = false, int piVersionBase = 0, int pilongueur = 0)
        {
            sNomRubrique = psNomRubrique;
            bClePrimaire = pbClePrimaire;
            ValeurSQL = pValeurSQL;
            bAvecAliasDeTable = pbAvecAliasDeTable;
            bNullable = pbNullable;
            _haveDefaultValue = true;

            if (ValeurSQL == null)
            {
                ValeurSQL = BRINORELConst.Aucune;
            }

            //	Si la valeur SQL est Null et que l'attribut
		    //  n'est pas nullable, on remet la valeur
		    //  à Aucune
            if (ValeurSQL is BRINORELConst && (BRINORELConst)ValeurSQL == BRINORELConst.Null && !bNullable )
            {
                ValeurSQL = BRINORELConst.Aucune;
            }

            // A non-enum default, such as a literal number, keeps haveDefaultValue true.
            if (ValeurSQL is BRINORELConst && ((BRINORELConst)ValeurSQL) == BRINORELConst.Aucune)
            {
                _haveDefaultValue = false;
            }
            iVersionBase = piVersionBase;
            iLongueur = pilongueur;
        }

        public override string ToString()
        {
            return sNomRubrique;
        }
    }
}
