/*
 * Holds the fields of one identity-provider signing key, named as in JSON Web Key parameters, plus
 * an issuer.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;
using System.Xml.Serialization;

namespace BRIDATO.DiaClient.Metier
{
	public class BRIDATOObjetCleFournisseurIdentite
	{
		public string kty { get; set; }
		public string use { get; set; }
		public string kid { get; set; }
		public string x5t { get; set; }
		public string n { get; set; }
		public string e { get; set; }
		public string[] x5c { get; set; }
		public string issuer { get; set; }
	}
}
