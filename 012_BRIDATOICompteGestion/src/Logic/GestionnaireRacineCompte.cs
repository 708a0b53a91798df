/*
 * Trims an account root in place and removes one leading minus sign, returning true when it did
 * so, which marks the root as inverted; a blank root returns false, and a null root fails on Trim.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Logic
{
    internal static class GestionnaireRacineCompte
    {
        public static bool NormaliserRacineCompte(ref string racineCompte)
        {
            racineCompte = racineCompte.Trim();
            bool estInverse;
            if (!string.IsNullOrWhiteSpace(racineCompte))
            {
                if (racineCompte[0] == '-')
                {
                    racineCompte = racineCompte.Substring(1);
                    estInverse = true;
                }
                else
                {
                    estInverse = false;
                }
            }
            else
            {
                estInverse = false;
            }

            return estInverse;
        }
    }
}
