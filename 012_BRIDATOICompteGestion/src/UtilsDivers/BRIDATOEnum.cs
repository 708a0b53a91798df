using System;

namespace Bridato.UtilsDivers
{
    public static class BRIDATOEnum
    {
        /// <summary>
        /// Convertit une valeur stockée en base en valeur de l'enum T ; faux (et null) si T ne la
        /// définit pas.
        /// </summary>
        public static bool TryParseEnum<T>(int valeur, out T? resultat) where T : struct, Enum
        {
            resultat = null;
            if (!Enum.IsDefined(typeof(T), valeur))
            {
                return false;
            }
            resultat = (T)Enum.ToObject(typeof(T), valeur);
            return true;
        }
    }
}
