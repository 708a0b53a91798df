/*
 * Client account payload: Code and Lib are required under DataAnnotations validation, with Lib
 * capped at 50 characters. The other fields are optional, and the nullable Analytique flag can be
 * left unspecified.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    public class BRIDATOEntiteCompteClient
    {
        [Required]
        public string Code { get; set; }
        [Required]
        [MaxLength(50)]
        public string Lib { get; set; }
        public string Let { get; set; }
        public string CptHTAssocie { get; set; }
        public string CptCptCol { get; set; }
        public BRIDATOEntiteTiersCompteCodeCache TiersAssocie { get; set; }
        public string TypeTVA { get; set; } //Valeurs attendues : S, P, N
        public bool? Analytique { get; set; }
    }
}
