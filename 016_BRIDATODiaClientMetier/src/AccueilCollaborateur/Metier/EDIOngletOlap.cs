/*
 * Read-only view data for EDI progress: each EDIAvancementViewModel pairs a family and a product
 * code with one BRIDATOAvancementEDI, and EDIAvancementParDossierViewModel groups such entries
 * under one month.
 */
using BRIDATO.DiaClient.Gestion.Avancement_production;
using BRIDATO.DiaClient.Metier.Avancement.Enum;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Metier
{
    public class EDIAvancementViewModel
    {
        public string famille { get; }

        public string prodCode { get; }

        public BRIDATOAvancementEDI avc { get; }

        /// <summary>
        /// Leaves all three properties null, and because they are get-only they can't be set
        /// afterwards.
        /// </summary>
        public EDIAvancementViewModel() { }

        public EDIAvancementViewModel(string famille, string prodCode, BRIDATOAvancementEDI avancement)
        {
            this.famille = famille;
            this.prodCode = prodCode;
            this.avc = avancement;
        }
    }

    public class EDIAvancementParDossierViewModel
    {
        public DateTime Mois { get; }

        public List<EDIAvancementViewModel> Avancements { get; }

        /// <summary>
        /// Leaves Avancements null, so entries can only be added to an instance built with a month.
        /// </summary>
        public EDIAvancementParDossierViewModel() { }

        public EDIAvancementParDossierViewModel(DateTime mois)
        {
            this.Mois = mois;
            this.Avancements = new List<EDIAvancementViewModel>();
        }
    }
}
