/*
 * Turns entity property names into SQL identifiers by reading attributes through reflection: the
 * table name comes from the class attribute, the column name from the attribute on the private
 * field named private_ plus the property name. ChampPourRequete joins them as table.column;
 * CleExternePourRequete returns the local column of a foreign-key attribute.
 */
using BRIDATO.SQL;
using System;
using System.Linq;
using System.Reflection;

namespace BRIDATO.ICompte.Gestion.Extension
{
    /// <summary>
    /// Reflection helpers that read the table and column names from the BRIDATO database
    /// attributes. Each call throws if the attribute or the field is missing.
    /// </summary>
    public static class BridatoEntityExtension
    {
        public static string NomTable(Type t)
        {
            // Matches the attribute's exact type, so a subclass of BRIDATOAttributTableBdd is not
            // found; First keeps the first match if several exist.
            return ((BRIDATOAttributTableBdd)t.GetCustomAttributes().Where(a => a.GetType() == typeof(BRIDATOAttributTableBdd)).First()).sNomTable;
        }

        public static string NomChamp(Type t, string nomProperty)
        {
            // Only a non-public instance field named private_ plus nomProperty is searched, so a
            // property backed by a differently named field cannot be resolved.
            return ((BRIDATOAttributRubriqueBdd)t.GetField("private_" + nomProperty, BindingFlags.NonPublic | BindingFlags.Instance).GetCustomAttributes()
                .Where(a => a.GetType() == typeof(BRIDATOAttributRubriqueBdd)).First()).sNomRubrique;
        }

        /// <summary>
        /// Example: a table attribute naming compte and a field attribute naming cpt_code yield
        /// compte.cpt_code.
        /// </summary>
        public static string ChampPourRequete(this Type t, string nomProperty)
        {
            return NomTable(t) + "." + NomChamp(t, nomProperty);
        }

        /// <summary>
        /// Same result with the arguments swapped, so it can be called as
        /// nomProperty.ChampPourRequete(type).
        /// </summary>
        public static string ChampPourRequete(this string nomProperty, Type t)
        {
            return ChampPourRequete(t, nomProperty);
        }

        public static string CleExternePourRequete(Type t, string nomProperty)
        {
            return ((BRIDATOAttributCleExterneBdd)t.GetField("private_" + nomProperty, BindingFlags.NonPublic | BindingFlags.Instance).GetCustomAttributes()
                .Where(a => a.GetType() == typeof(BRIDATOAttributCleExterneBdd)).First()).sNomRubriqueLocal;
        }
    }
}
