/*
 * Two data holders for the grand livre print: one printed line with its date, texts, amounts and
 * flags, and the debit and credit totals for reports, movements and the general total.
 */
using System;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Params;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Constructeurs.GrandLivre
{
    internal sealed class GrandLivreLigneImpression
    {
        /// <summary>
        /// With no initial value, an unset Date is DateTime.MinValue.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// The string properties start empty, so they stay non-null unless null is assigned.
        /// </summary>
        public string Piece { get; set; } = "";

        public string Journal { get; set; } = "";

        public string Libelle { get; set; } = "";

        public string Lettrage { get; set; } = "";

        public bool LettrageNPlus1 { get; set; }

        public decimal Debit { get; set; }

        public decimal Credit { get; set; }

        public decimal Solde { get; set; }

        public bool EstReport { get; set; }
    }

    /// <summary>
    /// The totals come in debit and credit pairs, and every pair starts at zero until it is set.
    /// </summary>
    internal sealed class GrandLivreSyntheseImpression
    {
        public decimal TotalReportsDebit { get; set; }

        public decimal TotalReportsCredit { get; set; }

        public decimal TotalMouvementsDebit { get; set; }

        public decimal TotalMouvementsCredit { get; set; }

        public decimal TotalGeneralDebit { get; set; }

        public decimal TotalGeneralCredit { get; set; }
    }
}
