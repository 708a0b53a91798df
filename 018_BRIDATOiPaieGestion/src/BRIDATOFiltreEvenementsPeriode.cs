using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Filtres possibles sur la periode des evenements
    /// </summary>
    public class BRIDATOFiltreEvenementsPeriode
    {
        /// <summary>
        /// The defaults leave the period unbounded on both sides.
        /// </summary>
        public DateTime dateDeb = DateTime.MinValue;
        public DateTime dateFin = DateTime.MaxValue;
        /// <summary>
        /// When greater than 0, the end date is derived as dateDeb plus this many days.
        /// </summary>
        public int inbjour = 0; //Si renseigné alors c'est la config de la ds par rapport a la date de debut
    }
}
