/*
 * One schedule movement: a single Montant with its due and entry dates, account and Piece text, a
 * Regroupement, three Rupture keys and a NumeroOrdre; strings default to empty.
 */
using System;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO
{
    internal sealed class EcheancierMouvementDto
    {
        public string CodeLigne { get; set; } = "";
        public string Regroupement { get; set; } = "";
        public string Rupture1 { get; set; } = "";
        public string Rupture2 { get; set; } = "";
        public string Rupture3 { get; set; } = "";
        public string CodeCompte { get; set; } = "";
        public string LibelleCompte { get; set; } = "";
        public string LibelleLigne { get; set; } = "";
        public string Piece { get; set; } = "";

        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateEcheance { get; set; }
        public DateTime DateEcriture { get; set; }

        public decimal Montant { get; set; }

        public long NumeroOrdre { get; set; }
    }
}
