/*
 * Holds EDI progress data for a dossier, grouped by month. Each entry pairs a family and a product
 * code with a BRIDATOAvancementEDI record. All properties are get-only and set only by the
 * constructors, so the parameterless ones leave them at their defaults.
 */
using BRIDATO.DiaClient.Gestion.Avancement_production;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur
{
    public class EDIAvancementViewModel
    {
        public string famille { get; }
        public string prodCode { get; }
        public BRIDATOAvancementEDI avc { get; }

        /// <summary>
        /// Leaves famille, prodCode and avc null, since get-only properties cannot be set after
        /// construction.
        /// </summary>
        public EDIAvancementViewModel()
        {
        }

        public EDIAvancementViewModel(
            string famille,
            string prodCode,
            BRIDATOAvancementEDI avancement)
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
        /// Leaves Avancements null and Mois at DateTime.MinValue, so callers cannot add to the list
        /// on an instance built this way.
        /// </summary>
        public EDIAvancementParDossierViewModel()
        {
        }

        public EDIAvancementParDossierViewModel(DateTime mois)
        {
            this.Mois = mois;
            // Only this constructor creates the list; the property has no setter, but entries can
            // still be added to the list it returns.
            Avancements = new List<EDIAvancementViewModel>();
        }
    }
}
