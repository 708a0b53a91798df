using System;
using System.Reflection;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Placed on a field or property to describe a join from the local table to a linked table;
    /// both column names are given in table.column form.
    /// </summary>
    [Serializable()]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class BRIDATOAttributCleExterneBdd : System.Attribute
    {

        public const int TYPE_JOINTURE_LEFT = 0;
        public const int TYPE_JOINTURE_INNER = 1;
        public const int TYPE_JOINTURE_RIGHT = 2;

        /// <summary>
        /// Sens de la jointure : Aller, de la table locale vers la table liée (jointure gauche)
        /// </summary>
        public static class Sens
        {
            public const int Aller = TYPE_JOINTURE_LEFT;
        }

        public int iTypeJointure;

        public FieldInfo property; // Le champ obtenu par Réflexion. 

        // Le nom d'un champ dans l'objet local pour une jointure à une table
        public string sNomRubriqueLocal;


        // Le nom d'un champ dans la table distante pour la jointure à la table
        public string sNomRubriqueTableLie;

        // La valeur de la rubrique pour la jointure poru le cas des jointures entre tables avec
		// plusieurs rubriques tables lies. 
		// ex : t_equipe_par_equipe.id_equipe=t_equipe.id_equipe
		//      t_equipe_par_equipe.id_saison=t_equipe.id_saison_equipe AND
		// Concerne les rubriques de la table lie 
		public string sValeurJointure;

		public string sNomArrayAUtiliser;

		public BRIDATOAttributTableBdd tableLocal = null; // l'attribut table de la table courante.
        public BRIDATOAttributTableBdd tableLie = null; // l'attribut table de la table liée affectée par l'analyse et remplissage de la bdd. 
        // l'utilisation d'un attribut table est optionelle. on peut se contenter de définir le nom de la table via sNomRubriqueLocal et sNomRubriqueTableLie

		public int iVersionBase;

        /// <summary>
        /// Recomputed on every read, so alias changes on tableLocal or tableLie show up at once.
        /// </summary>
        public string sConditionJointure
        {
            get
            {
                return calculConditionJointure();
            }
        }

 		public BRIDATOAttributCleExterneBdd(string psNomArrayAUtiliser, string psNomRubriqueLocal, string psNomRubriqueTableLie, int piTypeJointure = TYPE_JOINTURE_LEFT , int piVersionBase = 0)
        {
            sNomRubriqueLocal = psNomRubriqueLocal;
            sNomRubriqueTableLie = psNomRubriqueTableLie;
            this.iTypeJointure = piTypeJointure;
            sNomArrayAUtiliser = psNomArrayAUtiliser;
            iVersionBase = piVersionBase;
        }


        public string calculConditionJointure()
        {
            // Example: "t_a.id=t_b.id" with tableLocal alias "a" and tableLie alias "b" gives
            // "a.id=b.id". The local alias is substituted first, so if both tables share a name,
            // the first alias wins on both sides.
            string sCondJointure = sNomRubriqueLocal + "=" + sNomRubriqueTableLie;

			// si les deux rubriques ont le même nom, seul l'alias de table les distingue :
			// il faut donc gérer les alias de table sinon on prend l'alias de l'autre table lors du remplacement
			if ( tableLocal != null && tableLocal.sNomAlias != "" )
				sCondJointure = sCondJointure.Replace( tableLocal.sNomTable + ".", tableLocal.sNomAlias + "." );
			// An empty alias leaves the table name in place; a null table attribute skips
			// substitution entirely.
			if ( tableLie != null && tableLie.sNomAlias != "" )
				sCondJointure = sCondJointure.Replace( tableLie.sNomTable + ".", tableLie.sNomAlias + "." );
			return sCondJointure;
        }

        public string getTypeJointure()
        {
            string sTypeJointure = "";
            // Any value other than the three constants returns an empty string, which yields no
            // join keyword in the built SQL.
            switch ( iTypeJointure )
            {
                case TYPE_JOINTURE_LEFT:
                    sTypeJointure = " LEFT JOIN ";
                    break;
                case TYPE_JOINTURE_INNER:
                    sTypeJointure = " INNER JOIN ";
                    break;
                case TYPE_JOINTURE_RIGHT:
                    sTypeJointure = " RIGHT JOIN ";
                    break;
            }
            return sTypeJointure;
        }

        public override string ToString()
        {
            return sNomRubriqueLocal + "/" + sNomRubriqueTableLie;
        }
    }
}
