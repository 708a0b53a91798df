using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Commun
{
    /// <summary>
    /// Détection des écritures d'à-nouveau (journal 'AN').
    /// </summary>
    internal static class FiltreANouveau
    {
        /// <summary>Vrai si la ligne est une écriture d'à-nouveau (Journal = 'AN' insensible à la casse).</summary>
        public static bool EstANouveau(LigneEcritureDto l)
        {
            if (l == null) return false;
            return EstANouveau(l.CodeJournal);
        }

        /// <summary>Variante : test direct sur le code journal brut (sans objet DTO).</summary>
        public static bool EstANouveau(string codeJournal)
        {
            // Null or empty codes are never opening lines.
            if (string.IsNullOrEmpty(codeJournal)) return false;
            // Exact match after upper-casing: " AN" with a space does not match.
            return codeJournal.ToUpperInvariant() == "AN";
        }
    }
}
