/*
 * One row of a schedule edition: RowType says which kind of row it is, text fields default to
 * empty, and amounts are a Total plus five columns.
 */
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    internal sealed class EcheancierLigneDto
    {
        public BRIDATOEnumEditionEcheancierRowType RowType { get; set; }

        public string Libelle { get; set; } = "";
        public string Regroupement { get; set; } = "";
        public string CodeCompte { get; set; } = "";
        public string LibelleCompte { get; set; } = "";
        public string Piece { get; set; } = "";
        public string LibelleLigne { get; set; } = "";

        /// <summary>
        /// Nullable, so a row may carry no due date or entry date, unlike EcheancierMouvementDto,
        /// whose dates are always present.
        /// </summary>
        public DateTime? DateEcheance { get; set; }
        public DateTime? DateEcriture { get; set; }

        public decimal Total { get; set; }
        /// <summary>
        /// Plain decimals beside Total; nothing in this class sums them or ties them to Total.
        /// </summary>
        public decimal Col1 { get; set; }
        public decimal Col2 { get; set; }
        public decimal Col3 { get; set; }
        public decimal Col4 { get; set; }
        public decimal Col5 { get; set; }
    }
}
