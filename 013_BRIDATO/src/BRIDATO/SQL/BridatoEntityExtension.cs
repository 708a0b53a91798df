/*
 * Builds SQL names from an entity type and a property name. The table name comes from the
 * attribute on the type. Column and foreign-key names come from the attribute on the non-public
 * instance field named "private_" plus the property name. Only attributes of exactly the requested
 * type count.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace BRIDATO.SQL
{
    public static class BridatoEntityExtension
    {
        public static string NomTable(Type t)
        {
            // Exact type match, so attributes derived from BRIDATOAttributTableBdd are ignored;
            // First throws if none is found.
            return ((BRIDATOAttributTableBdd)t.GetCustomAttributes(typeof(BRIDATOAttributTableBdd)).Where(a => a.GetType() == typeof(BRIDATOAttributTableBdd)).First()).sNomTable;
        }

        public static string NomChamp(Type t, string nomProperty)
        {
            // The field is found by prefixing "private_", so property Nom reads field private_Nom.
            // A field with no attribute of exactly this type makes First throw.
            return ((BRIDATOAttributRubriqueBdd)t.GetField("private_" + nomProperty, BindingFlags.Instance | BindingFlags.NonPublic).GetCustomAttributes(typeof(BRIDATOAttributRubriqueBdd)).Where(a => a.GetType() == typeof(BRIDATOAttributRubriqueBdd)).First()).sNomRubrique;
        }

        public static string ChampPourRequete(Type t, string nomProperty)
        {
            // Joins table and column with a dot, so table CLIENT and column NOM give CLIENT.NOM.
            return BridatoEntityExtension.NomTable(t) + "." + BridatoEntityExtension.NomChamp(t, nomProperty);
        }

        /// <summary>
        /// La clé doit être marquée avec l'attribut BRIDATOAttributCleExterneBdd
        /// </summary>
        public static string CleExternePourRequete(Type t, string nomProperty)
        {
            // Returns the foreign-key attribute's sNomRubriqueLocal value, looked up on the same
            // "private_" field as NomChamp.
            return ((BRIDATOAttributCleExterneBdd)t.GetField("private_" + nomProperty, BindingFlags.Instance | BindingFlags.NonPublic).GetCustomAttributes(typeof(BRIDATOAttributCleExterneBdd)).Where(a => a.GetType() == typeof(BRIDATOAttributCleExterneBdd)).First()).sNomRubriqueLocal;
        }
    }
}
