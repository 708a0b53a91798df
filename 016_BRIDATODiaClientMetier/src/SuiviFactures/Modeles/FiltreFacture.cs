/*
 * Carries invoice search criteria; no code here applies them.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Modeles
{
    public class FiltreFacture
    {
        public DateTime DateEmissionDebut { get; set; }

        /// <summary>
        /// Unlike the start date, the end date may be null.
        /// </summary>
        public DateTime? DateEmissionFin { get; set; }

        public string Tiers { get; set; }

        public Enums.BRIDATOEnumTypeReglement TypeReglement { get; set; }

        public bool FacturesNonPA { get; set; }

        /// <summary>
        /// A new filter targets purchase invoices unless changed.
        /// </summary>
        public Enums.BRIDATOEnumTypeFacture TypeFacture { get; set; } = Enums.BRIDATOEnumTypeFacture.Achat;

        /// <summary>
        /// The list properties start empty rather than null, so callers can add values without a
        /// null check.
        /// </summary>
        public List<string> TypesDocument { get; set; } = new List<string>();

        public List<PlateformeAgreee.Enums.Facture.BRIDATOEnumStatutFacture> StatutsFacture { get; set; } = new List<PlateformeAgreee.Enums.Facture.BRIDATOEnumStatutFacture>();

        public List<PlateformeAgreee.Enums.Facture.BRIDATOEnumStatutFacture> ValidationsPA { get; set; } = new List<PlateformeAgreee.Enums.Facture.BRIDATOEnumStatutFacture>();

        public int Echeancier { get; set; }
        
        public bool BapBae { get; set; }

        public FiltreFacture()
        {
        }
    }
}
