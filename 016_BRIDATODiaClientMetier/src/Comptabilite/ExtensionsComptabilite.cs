using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    /// <summary>
    /// Small helpers the accounting business code calls as extension methods.
    /// </summary>
    public static class ExtensionsComptabilite
    {
        public static bool IsNullOrEmpty(this string valeur)
        {
            return string.IsNullOrEmpty(valeur);
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> valeurs)
        {
            return valeurs == null || !valeurs.Any();
        }

        /// <summary>
        /// Indexes the items by key for quick lookups; on a repeated key the first item is kept.
        /// </summary>
        public static Dictionary<TCle, T> ToFastDictionary<T, TCle>(this IEnumerable<T> valeurs, Func<T, TCle> cle)
        {
            var dictionnaire = new Dictionary<TCle, T>();
            if (valeurs == null)
                return dictionnaire;

            foreach (T valeur in valeurs)
            {
                TCle k = cle(valeur);
                if (k != null && !dictionnaire.ContainsKey(k))
                    dictionnaire.Add(k, valeur);
            }
            return dictionnaire;
        }
    }
}
