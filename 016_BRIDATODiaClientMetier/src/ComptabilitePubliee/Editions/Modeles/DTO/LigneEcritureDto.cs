/*
 * One entry line for an edition, keyed by CodeEcriture and CodeLigne, with journal, account, debit
 * and credit, Lettrage state, ANouveau and report flags, SoldeProgressif and Ordre; strings
 * default to empty.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    internal sealed class LigneEcritureDto
    {
        public int CodeEcriture { get; set; }
        public int CodeLigne { get; set; }
        public DateTime DateValeur { get; set; }
        public int NatureJournal { get; set; }

        public string CodeJournal { get; set; } = "";
        public string LibelleJournal { get; set; } = "";
        public string Piece { get; set; } = "";
        public string LibelleLigne { get; set; } = "";

        public string CodeCompte { get; set; } = "";
        public string LibelleCompte { get; set; } = "";
        public string CategorieCompte { get; set; } = "";
        /// <summary>
        /// A string here, whereas BalanceLigneDto.Classe is a nullable int.
        /// </summary>
        public string ClasseCompte { get; set; } = "";

        public decimal Debit { get; set; }
        public decimal Credit { get; set; }

        public string Lettrage { get; set; } = "";
        public string FlagANouveau { get; set; } = "";

        public bool LettrageNPlus1 { get; set; }
        public bool LettragePartiel { get; set; }
        /// <summary>
        /// Nullable, so a line can carry no lettering date.
        /// </summary>
        public DateTime? DateLettrage { get; set; }

        public bool EstANouveau { get; set; }
        public bool EstReport { get; set; }

        /// <summary>
        /// Stored, not computed: unlike BalanceLigneDto.SoldeN, nothing here derives it from Debit
        /// and Credit.
        /// </summary>
        public decimal SoldeProgressif { get; set; }
        public int Ordre { get; set; }
    }
}
