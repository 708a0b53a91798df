/*
 * Holds one raw accounting movement: account, journal, line text, document, date, debit and
 * credit, line code and origin. It also builds a composite key from some of these fields. Its
 * string fields start empty rather than null.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    /// <summary>
    /// Mouvement "brut" issu de TMP_EXP_CEP_REQUETE.
    /// Utilisé comme entrée pour alimenter TMP_BALAGEE.
    /// </summary>
    internal sealed class BalanceAgeeMouvementDto
    {
        public string Regroupement { get; set; } = "";
        public string Categorie { get; set; } = "";

        public string CodeCompte { get; set; } = "";
        public string LibelleCompte { get; set; } = "";

        public string CodeJournal { get; set; } = "";
        public string LibelleLigne { get; set; } = "";
        public string Piece { get; set; } = "";

        public DateTime DateLigne { get; set; }

        public decimal Debit { get; set; }
        public decimal Credit { get; set; }

        public int CodeLigne { get; set; }

        public string Origine { get; set; } = "";
        public string CleTmpBalAgee
        {
            get
            {
                return (CodeCompte ?? string.Empty) + "|"
                + DateLigne.ToString("yyyyMMdd") + "|"
                + (Origine ?? string.Empty) + "|"
                + CodeLigne.ToString();
            }
        }
    }
}
