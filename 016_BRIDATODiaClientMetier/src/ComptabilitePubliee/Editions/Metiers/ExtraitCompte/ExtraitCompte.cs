using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.ExtraitCompte
{
    /// <summary>
    /// Logique métier de l'extrait de compte :
    /// - Ordonnance les lignes par compte, puis DateValeur, puis CodeLigne
    /// - Calcule le solde progressif (cumul Débit - Crédit) par compte
    ///
    /// Colonnes attendues depuis la requête SQL (déjà nettoyées de préfixe) :
    ///   - CodeCompte, LibelleCompte, CategorieCompte, ClasseCompte
    ///   - DateValeur, CodeJournal, CodeEcriture, CodeLigne
    ///   - Piece, DatePiece, Lettrage,
    ///   - LibelleLigne, LibelleEcriture, Debit, Credit
    /// </summary>
    internal sealed class ExtraitCompte
    {
        /// <summary>
        /// Trie + recalcule les soldes progressifs par compte.
        /// Toutes les lignes sont du détail : pas de détection journal AN/Report ici.
        /// </summary>
        public List<LigneEcritureDto> Appliquer(List<LigneEcritureDto> lignes)
        {
            // Null or empty input yields a new empty list, never null.
            if (lignes == null || lignes.Count == 0) return new List<LigneEcritureDto>();

            // Sorted by account, then date, then line code, so the lines of each account
            // are contiguous and each switch of account restarts the balance at zero.
            List<LigneEcritureDto> sortie = lignes
                .OrderBy(l => l.CodeCompte ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                .ThenBy(l => l.DateValeur)
                .ThenBy(l => l.CodeLigne)
                .ToList();

            // Recalcul du solde progressif par compte :
            // '+=' systematique sur chaque ligne, solde remis a 0 a chaque changement de compte.
            string prevCompte = null;
            decimal solde = 0m;
            for (int i = 0; i < sortie.Count; i++)
            {
                LigneEcritureDto l = sortie[i];
                // A null account code is treated as empty so it compares equal to other null
                // codes.
                string cpt = l.CodeCompte ?? string.Empty;
                if (!string.Equals(prevCompte, cpt, StringComparison.OrdinalIgnoreCase))
                {
                    prevCompte = cpt;
                    solde = 0m;
                }

                // The balance is Debit minus Credit accumulated; a credit of 50 after a debit of
                // 80 gives 30.
                solde += l.Debit - l.Credit;
                l.SoldeProgressif = solde;
            }

            return sortie;
        }
    }
}
