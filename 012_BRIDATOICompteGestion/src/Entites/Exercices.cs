/*
 * Groups three Periode slots, for N, N+1 and N-1, where each Periode is a plain start and end date
 * pair.
 */
using System;

namespace BRIDATO.ICompte.Gestion.Entites
{
    public class Exercices
    {
        public Periode ExerciceN { get; set; }

        public Periode ExerciceNP1 { get; set; }

        public Periode ExerciceNM1 { get; set; }
    }

    /// <summary>
    /// Neither constructor checks that Debut precedes Fin; the empty one leaves both dates at
    /// DateTime.MinValue.
    /// </summary>
    public class Periode
    {
        public DateTime Debut { get; set; }
        public DateTime Fin { get; set; }

        public Periode(DateTime debut, DateTime fin)
        {
            Debut = debut;
            Fin = fin;
        }

        public Periode()
        {
           
        }
    }
}
