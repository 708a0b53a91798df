/*
 * Derives Periode ranges from the dossier's DebEx0/FinEx0 and DebEx1/FinEx1 dates, shifting them
 * by days or years as needed. It also builds a calendar-month range from a year and month. Each
 * method is stateless and returns a new Periode.
 */
using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using System;

namespace BRIDATO.ICompte.Gestion.Factories
{
    public static class PeriodesFactory
    {
        public static Periode ObtenirPeriodeN(ParametreDossier parametresDossier)
        {
            return new Periode (parametresDossier.DebEx0, parametresDossier.FinEx0);
        }

        public static Periode ObtenirPeriodeNP1(ParametreDossier parametresDossier)
        {
            // NP1 starts the day after FinEx0 and ends one year after FinEx0. For example, FinEx0
            // 31/12/2023 gives 01/01/2024 to 31/12/2024.
            return new Periode(parametresDossier.FinEx0.AddDays(1), parametresDossier.FinEx0.AddYears(1));
        }

        public static Periode ObtenirPeriodeNP1(ParametreDossier parametresDossier, DateTime dateMaxEcritures)
        {
            return new Periode(parametresDossier.FinEx0.AddDays(1), dateMaxEcritures);
        }

        public static Periode ObtenirPeriodeAnterieureNP1(ParametreDossier parametresDossier, DateTime dateMaxEcritures)
        {
            // The end is dateMaxEcritures moved back one year, so 15/03/2024 gives an end of
            // 15/03/2023.
            return new Periode(parametresDossier.DebEx0, dateMaxEcritures.AddYears(-1));
        }

        public static Periode ObtenirPeriodeAnterieureN(ParametreDossier parametresDossier, DateTime dateMaxEcritures, bool possedeExerciceNM1)
        {
            // Without an NM1 the result is the empty period, with both ends at DateTime.MinValue,
            // which PeriodeVideAsNullConverter writes as null.
            if (!possedeExerciceNM1)
            {
                return new Periode(DateTime.MinValue, DateTime.MinValue);
            }

            Periode periodeAnterieureN = new Periode();
            periodeAnterieureN.Debut = parametresDossier.DebEx1;
            // An unset dateMaxEcritures (MinValue), or one after FinEx0, keeps the full FinEx1
            // end. Otherwise the end is the same date a year earlier; for example, 30/06/2024
            // gives 30/06/2023.
            if (dateMaxEcritures == DateTime.MinValue || dateMaxEcritures > parametresDossier.FinEx0)
            {
                periodeAnterieureN.Fin = parametresDossier.FinEx1;
            }
            else
            {
                periodeAnterieureN.Fin = dateMaxEcritures.AddYears(-1);
            }
            return periodeAnterieureN;
        }

        public static Periode ObtenirPeriodeNM1(ParametreDossier parametresDossier)
        {
            return new Periode(parametresDossier.DebEx1, parametresDossier.FinEx1);
        }

        public static Periode ObtenirPeriodeNEtNP1(ParametreDossier parametresDossier)
        {
            return new Periode(parametresDossier.DebEx0, parametresDossier.FinEx0.AddYears(1));
        }
     
        public static Periode ObtenirPeriodeMensuelle(int annee, int mois)
        {
            // The last day comes from DaysInMonth, so February 2024 ends on the 29th. A month
            // outside 1 to 12 makes the DateTime constructor throw.
            return new Periode(new DateTime(annee, mois, 1), new DateTime(annee, mois, DateTime.DaysInMonth(annee, mois)));
        }
    }
}
