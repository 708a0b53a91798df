/*
 * Builds an Exercices from a ParametreDossier by taking the N and NM1 periods from
 * PeriodesFactory. It adds the NP1 period only when the caller asks for it; otherwise ExerciceNP1
 * is left unset.
 */
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

namespace BRIDATO.ICompte.Gestion.Factories
{
    public static class ExercicesFactory
    {
        public static Exercices ObtenirExercices(ParametreDossier parametresDossier, bool ajouterExerciceNP1)
        {
            Exercices exercices = new Exercices
            {
                ExerciceN = PeriodesFactory.ObtenirPeriodeN(parametresDossier),
                ExerciceNM1 = PeriodesFactory.ObtenirPeriodeNM1(parametresDossier)
            };

            if (ajouterExerciceNP1)
            {
                exercices.ExerciceNP1 = PeriodesFactory.ObtenirPeriodeNP1(parametresDossier);
            }

            return exercices;
        }
    }
}
