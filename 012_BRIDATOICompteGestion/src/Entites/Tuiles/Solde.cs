/*
 * Balance for one relative exercise over PeriodeCalcul, paired with the prior-period amount so
 * that Ecart can express the change as a percentage.
 */
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Logic.Serialisation;
using Newtonsoft.Json;
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Tuiles
{
    public class Solde
    {
        /// <summary>
        /// Json.NET reads and writes Exercice through ExerciceRelatifConverter instead of its
        /// default enum handling.
        /// </summary>
        [JsonConverter(typeof(ExerciceRelatifConverter))]
        public BRIDATOEnumExerciceRelatif Exercice { get; set; }

        public Periode PeriodeCalcul { get; set; }

        public decimal Montant { get; set; }

        [JsonProperty("periodeanterieur")]
        public Periode PeriodeAnterieure { get; set; }

        public decimal MontantAnterieur { get; set; }

        public decimal Ecart
        {
            get
            {
                // Percentage change from MontantAnterieur, rounded to two decimals with midpoints
                // away from zero; a zero prior amount returns 0 instead of dividing by zero.
                // Example: 150 against 120 gives 30 × 100 / 120 = 25.00, and 10 against 3 gives
                // 233.33.
                if (MontantAnterieur == 0)
                    return 0;
                else
                    return Math.Round((((Montant - MontantAnterieur) * 100) / MontantAnterieur), 2, MidpointRounding.AwayFromZero);
            }

        }
    }
}
