/*
 * Entry line deserialized with Json.NET: properties carrying JsonProperty read from le_ and ecr_
 * prefixed keys, while Date, DateTri, Solde, SoldeCumule, Impact, ImpactCumule, DaaID and DocID
 * are matched by their own names.
 */
using Newtonsoft.Json;
using System;

namespace BRIDATO.ICompte.Gestion.Entites.Operations
{
    public class Operation
    {
        public DateTime Date { get; set; }

        public DateTime DateTri { get; set; }

        [JsonProperty("le_lib")]
        public string Libelle { get; set; }

        [JsonProperty("ecr_code")]
        public int CodeEcriture { get; set; }

        [JsonProperty("le_code")]
        public int CodeLigneEcriture { get; set; }

        [JsonProperty("le_piece")]
        public string PieceLigneEcriture { get; set; }

        [JsonProperty("le_let")]
        public string LettrageLigneEcriture { get; set; }

        /// <summary>
        /// le_let_partiel is read into a bool, so the JSON value must be a boolean or something
        /// Json.NET can convert to one.
        /// </summary>
        [JsonProperty("le_let_partiel")]
        public bool LettragePartielLigneEcriture { get; set; }

        public decimal Solde { get; set; }

        public decimal SoldeCumule { get; set; }

        public decimal Impact { get; set; }

        public decimal ImpactCumule { get; set; }

        /// <summary>
        /// Debit and Credit are decimals, so sums of them avoid the binary rounding that double
        /// would introduce.
        /// </summary>
        [JsonProperty("le_deb_piv")]
        public decimal Debit { get; set; }

        [JsonProperty("le_cre_piv")]
        public decimal Credit { get; set; }

        public long DaaID { get; set; }

        public long DocID { get; set; }
    }
}
