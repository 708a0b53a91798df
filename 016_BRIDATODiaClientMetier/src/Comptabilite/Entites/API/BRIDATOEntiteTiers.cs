/*
 * Third-party payload in which the company name and account code are required. CompteCode is
 * virtual, so derived types can override it, and the contact and identification fields are
 * optional.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Entites.API
{
    public class BRIDATOEntiteTiers
	{
		[Required]
		public string RaisonSociale { get; set; }
		public string Telephone { get; set; }
		public string Email { get; set; }
		public string Siren { get; set; }
		public string Nic { get; set; }
		public string NumeroIntracom { get; set; }
		[Required]
		public virtual string CompteCode { get; set; }
	}
}
