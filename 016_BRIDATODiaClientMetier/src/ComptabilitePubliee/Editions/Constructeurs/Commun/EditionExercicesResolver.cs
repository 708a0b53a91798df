using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.Commun
{
    #region EditionExercicesResolver

    /// <summary>
    /// Contexte partagé par les constructeurs d'édition : exercice comptable et période de travail.
    /// </summary>
    internal static class EditionExercicesResolver
    {
        #region Public methods

        /// <summary>
        /// Détermine l'exercice comptable utilisé comme référence métier pour une date donnée.
        /// </summary>
        /// <param name="dateRef">Date métier servant de point de comparaison.</param>
        /// <param name="ex">
        /// Tuple contenant les bornes des exercices :
        /// - Item1 : début exercice courant
        /// - Item2 : fin exercice courant
        /// - Item3 : début exercice précédent
        /// - Item4 : fin exercice précédent
        /// </param>
        /// <returns>
        /// Retourne les bornes de l'exercice comptable cible.
        /// Si aucun exercice exploitable n'est renseigné, retourne MinValue / MinValue.
        /// </returns>
        public static (DateTime Debut, DateTime Fin) DeterminerExerciceReference(
            DateTime dateRef,
            (DateTime Debut, DateTime Fin, DateTime DebutPrecedent, DateTime FinPrecedent) ex)
        {
            // First choice is the current year when dateRef falls inside it; all comparisons
            // ignore time of day.
            if (ex.Debut != DateTime.MinValue
                && ex.Fin != DateTime.MinValue
                && dateRef.Date >= ex.Debut.Date
                && dateRef.Date <= ex.Fin.Date)
            {
                return (ex.Debut.Date, ex.Fin.Date);
            }

            if (ex.DebutPrecedent != DateTime.MinValue
                && ex.FinPrecedent != DateTime.MinValue
                && dateRef.Date >= ex.DebutPrecedent.Date
                && dateRef.Date <= ex.FinPrecedent.Date)
            {
                return (ex.DebutPrecedent.Date, ex.FinPrecedent.Date);
            }

            // If dateRef falls in neither year, the current year is used when it is set, even
            // though dateRef lies outside it.
            if (ex.Debut != DateTime.MinValue && ex.Fin != DateTime.MinValue)
                return (ex.Debut.Date, ex.Fin.Date);

            return (DateTime.MinValue, DateTime.MinValue);
        }

        /// <summary>
        /// Détermine le début de l'exercice comptable utilisé comme référence métier pour une date donnée.
        /// </summary>
        public static DateTime DeterminerDebutExerciceReference(
            DateTime dateRef,
            (DateTime Debut, DateTime Fin, DateTime DebutPrecedent, DateTime FinPrecedent) ex)
        {
            return DeterminerExerciceReference(dateRef, ex).Debut;
        }

        /// <summary>
        /// Ajuste une période pour qu'elle reste strictement contenue dans un exercice de référence.
        /// </summary>
        public static (DateTime Debut, DateTime Fin) CadrerPeriodeSurExerciceReference(
            DateTime dateDebut,
            DateTime dateFin,
            DateTime dateRef,
            (DateTime Debut, DateTime Fin, DateTime DebutPrecedent, DateTime FinPrecedent) ex)
        {
            (DateTime debutRef, DateTime finRef) = DeterminerExerciceReference(dateRef, ex);

            // With no usable year, the period is returned unchanged apart from losing its time of
            // day.
            if (debutRef == DateTime.MinValue || finRef == DateTime.MinValue)
                return (dateDebut.Date, dateFin.Date);

            // Clamps each end on its own, so 01/01–31/12 inside a year of 01/04–31/03 becomes
            // 01/04–31/12; a period wholly outside can end up with its start after its end.
            DateTime debutCadre = dateDebut.Date < debutRef.Date ? debutRef.Date : dateDebut.Date;
            DateTime finCadre = dateFin.Date > finRef.Date ? finRef.Date : dateFin.Date;

            return (debutCadre, finCadre);
        }

        #endregion
    }

    #endregion
}
