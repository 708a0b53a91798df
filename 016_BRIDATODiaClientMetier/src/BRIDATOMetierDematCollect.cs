/*
 * Builds a single-sign-on address for the DematCollect service. It looks for a stored external
 * link of type DEMATCOLLECT under the "token" heading, keyed by the connection mode. A recent
 * link's stored token is reused. A missing or stale link gets a fresh GUID token, saved as a new
 * link. The token lives in an instance field and ends up in the query string of the configured
 * base URL.
 */
using BRIDATO.DiaClient.Gestion;
using TALRAVEX;
using System;
using System.Linq;
using System.Net.Http;

namespace BRIDATO.DiaClient.Metier
{
	public class BRIDATOMetierDematCollect : BRIDATOMetierDia
	{
		private const string sso = "/sso?";
		private const string prefixeExterne = "IS";
		private const string rubriqueExterne = "token";
		/// <summary>
		/// Token lifetime in days, compared against the link's last modification date.
		/// </summary>
		private const int dureeVieToken = 90;
		private string token;

		public BRIDATOMetierDematCollect(BRIDATOBddDiaClientCnx cnx) : base(cnx)
		{
		}

		public string RecupererUrlSSO()
		{

			BRIDATOLiaisonExterneFiltre filtre = new BRIDATOLiaisonExterneFiltre();
			filtre.typeLiaison = BRIDATOEnumLiaisonExtType.DEMATCOLLECT;
			filtre.rubriqueExterne = rubriqueExterne;
			// The link key depends on who is connected: a collaborator's code, a client address's
			// code, or a web user's email. Any other mode leaves typeTable and valeur at the
			// filter's defaults.
			switch (this.cnxDia.Mode)
			{
				case BRIDATOEnumTypeConnexion.Collaborateur:
					filtre.typeTable = BRIDATOEnumLiaisonExtTable.COLLAB;
					filtre.valeur = this.cnxDia.collabEnCours.sCode;
					break;

				case BRIDATOEnumTypeConnexion.Client:
					filtre.typeTable = BRIDATOEnumLiaisonExtTable.ADRESSE;
					filtre.valeur = this.cnxDia.adresseEnCours.sCode;
					break;

				case BRIDATOEnumTypeConnexion.Utilisateur:
					filtre.typeTable = BRIDATOEnumLiaisonExtTable.WEBUSER;
					filtre.valeur = this.cnxDia.webuserEnCours.sEmail;
					break;
			}

			BRIDATOTableLiaison_externe tableLiaisonExterne = new BRIDATOTableLiaison_externe(this.cnxDia);
			//Une liaison IDemat ==> sValeurExt correspond au token envoyé par le serveur Demat Collect
			BRIDATOEnrLiaison_externe liaisonExterne = tableLiaisonExterne.recupLiaisons(filtre).FirstOrDefault();

			// Sets the token field as a side effect before saving the link. Its boolean result is
			// ignored by both callers.
			Func<BRIDATOLiaisonExterneFiltre, bool> ajouteLiaison = (filtreLiaisonExterne) =>
			{
				filtreLiaisonExterne.valeurExterne = Guid.NewGuid().ToString();

				token = filtreLiaisonExterne.valeurExterne;

				return tableLiaisonExterne.ajouteLiaison(filtreLiaisonExterne);
			};

			if (liaisonExterne == null)
			{
				ajouteLiaison(filtre);
			}
			else if ((DateTime.Today - liaisonExterne.timestpModif).TotalDays > dureeVieToken)
			{
				ajouteLiaison(filtre);
			}
			else
			{
				token = liaisonExterne.sValeurExt;
			}

			// Result shape: the configured URL followed by "/sso?token=IS" and the GUID token.
			return $"{this.cnxDia.parametresWeb.getParam("URL", "DEMATCOLLECT", false)}{sso}token={prefixeExterne}{token}";
		}
	}
}
