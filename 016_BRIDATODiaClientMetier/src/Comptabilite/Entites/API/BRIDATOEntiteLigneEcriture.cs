/*
 * Entry-line API payload, plus small types for a period and for quantities. Jour, Compte, Credit
 * and Debit are required, and Libelle is limited to 50 characters. DateReglement is marked
 * JsonIgnore, so Newtonsoft never reads or writes it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
	public class BRIDATOEntiteLigneEcriture
	{
		[Required]
		public int Jour { get; set; }
		public string NumeroPiece { get; set; }
		public string NumeroFacture { get; set; }
		[Required]
		public string Compte { get; set; }
		public string CodeTVA { get; set; }
		[MaxLength(50)]
		public string Libelle { get; set; }
		[Required]
		public decimal Credit { get; set; }
		[Required]
		public decimal Debit { get; set; }
		public string ModeReglement { get; set; }
		public string ReferenceGed { get; set; }
		public List<BRIDATOEntiteAnalytique> Analytiques { get; set; }
		public List<BRIDATOEntiteEcheance> Echeances { get; set; }
		public BRIDATOEntitePeriode Periode { get; set; }
		public BRIDATOEntiteQuantite Quantite { get; set; }
		/// <summary>
		/// Not part of the JSON contract; the entry mapping fills it from the stored external
		/// settlement date.
		/// </summary>
		[JsonIgnore]
		public DateTime? DateReglement { get; set; }
    }

    public class BRIDATOEntitePeriode
	{
		public DateTime DateDebut { get; set; }
		public DateTime DateFin { get; set; }
	}
	public class BRIDATOEntiteQuantite
	{
		/// <summary>
		/// These are public fields rather than properties, and Newtonsoft serialises public fields
		/// as well.
		/// </summary>
		public decimal Quantite1;
		public string CodeUnite1;
		public decimal Quantite2;
		public string CodeUnite2;
    }
}
