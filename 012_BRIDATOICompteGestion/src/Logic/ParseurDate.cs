/*
 * Parses start and end date strings, throwing BRIDATOException for blank or unparsable input. It
 * then checks that the start does not come after the end. ParserEtVerifierPeriode runs these steps
 * in order and returns both dates as a tuple.
 */
using BRIDATO.Util;
using System;

namespace BRIDATO.ICompte.Gestion.Logic
{
    public static class ParseurDate
    {
        public static (DateTime dateDebut, DateTime dateFin) ParserEtVerifierPeriode(string chaineDateDebut, string chaineDateFin)
        {
            DateTime dateDebut = ParserOuLeverException(chaineDateDebut, nameof(chaineDateDebut));
            DateTime dateFin = ParserOuLeverException(chaineDateFin, nameof(chaineDateFin));

            VerifierPeriode(dateDebut, dateFin);

            return (dateDebut, dateFin);
        }

        public static DateTime ParserOuLeverException(string valeur, string nomParametre)
        {
            if (string.IsNullOrWhiteSpace(valeur))
                throw new BRIDATOException(nomParametre + " ne peut pas être vide.");

            // DateTime.TryParse uses the current culture, so the same string can give a different
            // date, or fail, under a different thread culture.
            if (!DateTime.TryParse(valeur, out var date))
                throw new BRIDATOException("Impossible d'intérpréter la valeur de " + nomParametre + " (" + valeur + ") comme une date valide.");

            return date;
        }

        public static void VerifierPeriode(DateTime dateDebut, DateTime dateFin)
        {
            // Equal dates pass, so a one-day period is accepted.
            if (dateDebut > dateFin)
                throw new BRIDATOException($"La date de début ({dateDebut:dd/MM/yyyy}) doit être antérieure ou égale à la date de fin ({dateFin:dd/MM/yyyy}).");
        }
    }
}
