/*
 * Default rule: true when the current date is after the Item2 date of the dossier's Exercice and
 * the planned date falls on or before that day.
 */
using System;

using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet;
using BRIDATO.DiaClient.Metier.UtileDia.Calendrier;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.ReglesRemiseAZero.ReglesRAZ
{
    public class ReglesRAZParDefaut : IReglesRemiseAZero {
        
        public bool RAZApplicable(DateTime dateCourante, DateTime datePrevue, BRIDATOParametresDossier dossier, string prodCode = "")
        {
            // dateCourante keeps its time of day, so any moment after midnight on the Item2 day
            // already counts as after.
            return dateCourante > dossier.Exercice.Item2.Date && datePrevue.Date <= dossier.Exercice.Item2.Date;
        }
    }
}
