using BRIDATO.SQL;
using BRIDATO.Util;
using System.Linq;

namespace BRIDATO.iPaie.Gestion
{
    public static class ACDiPaieFonctions
    {
        /// <summary>
        /// Picks the theoretical hours for day inbjour, in order: hours set for the activity
        /// itself, then those of its site with idAct 0, then those with an empty site code and
        /// idAct 0; returns null if none match.
        /// </summary>
        public static BRIDATOEnrHeures_theorique trouveHeureTheorique(BRIDATOEnrHeures_theorique[] heurethoriques, int inbjour, BRIDATOEnrActivite activite)
        {
            //on recherche si il y a des heures theoriques paramétrées pour l'activité
            BRIDATOEnrHeures_theorique[] ht = heurethoriques.Where(T => T.idAct == activite.idId && T.iJour == inbjour).ToArray();

            // The site and global levels are consulted only when nothing is set for the activity.
            if (ht.Length == 0)
            {
                //sinon si il y en a pour un établissement.
                if (activite.oEtablissement != null)
                {
                    // Skipped when the activity has no site, leaving ht empty so the global level
                    // is tried next.
                    ht = heurethoriques.Where(T => T.sEtabCode == activite.oEtablissement.sCode && T.idAct == 0 && T.iJour == inbjour).ToArray();
                }
                if (ht.Length == 0)
                {
                    //sinon si il y a en un applicable sur tout les établissements
                    ht = heurethoriques.Where(T => T.sEtabCode == "" && T.idAct == 0 && T.iJour == inbjour).ToArray();
                }
            }
            if(ht.Length > 0)
            {
                // Several matches at the same level are possible; the first in input order wins.
                return ht.First();
            }
            return null;
        }
    }
}
