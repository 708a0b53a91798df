/*
 * Maps one raw validation record onto a model with readable property names. The second constructor
 * copies its six fields one to one, and a null record leaves every property at its default.
 */
using BRIDATO.DiaClient.Metier.SuiviFactures.Modeles.Donnees;
using System;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class BonAPayerBonAEncaisser
    {
        public long CodeBapBae { get; set; }

        public long CodeEcheance { get; set; }

        public DateTime DateValidationBapBae { get; set; }

        public string ValidateurBapBae { get; set; }

        public bool BapBaeAutomatique { get; set; }

        public long CodeLigneEcriture { get; set; }

        public BonAPayerBonAEncaisser()
        {
        }

        public BonAPayerBonAEncaisser(DonneesBAP_BAE donneesBAP_BAE)
        {
            // A null record gives zero codes, DateTime.MinValue, a null validator and false
            // instead of throwing, so a list can be mapped without filtering nulls first.
            if (donneesBAP_BAE == null)
            {
                return;
            }

            CodeBapBae = donneesBAP_BAE.BAP_BAE_CODE;
            CodeEcheance = donneesBAP_BAE.ECH_CODE;
            DateValidationBapBae = donneesBAP_BAE.BAP_BAE_DATE_VALIDATION;
            ValidateurBapBae = donneesBAP_BAE.BAP_BAE_VALIDATEUR;
            BapBaeAutomatique = donneesBAP_BAE.BAP_BAE_AUTOMATIQUE;
            CodeLigneEcriture = donneesBAP_BAE.LE_CODE;
        }
    }
}
