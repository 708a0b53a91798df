namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;

using System.ComponentModel;

/// <summary>
/// Enumération des valeurs possibles pour une indication de facturation, de  cycle de vie ou de prise en charge.
/// </summary>
public enum BRIDATOEnumStatutFacture
{
	/// <summary>
	/// Une PA qualifiée ne peut transmettre une indication de type acquittement ou cycle de vie que si le lifecycle de la facture le permet.
	/// </summary>
	[Description("Non transmis / aucun")]
	NonTransmis = 0,
	/// <summary>
	/// Facture du panier (papier dématérialisé) sans statut de la plateforme : même valeur que NonTransmis.
	/// </summary>
	[Description("Non transmis / aucun")]
	Dematerialisee = NonTransmis,
	/// <summary>
	/// Facture electronique déposée
	/// </summary>
	[Description("Déposée")]
	Deposee = 200,
	/// <summary>
	/// Facture électronique émise par la plateforme à destination du client
	/// </summary>
	[Description("Emise par la plateforme")]
	EmisePlateforme = 201,
	/// <summary>
	/// Facture électronique reçue par la plateforme du destinataire
	/// </summary>
	[Description("Reçue")]
	RecuePlateforme = 202,
	/// <summary>
	/// Facture électronique mise à disposition
	/// </summary>
	[Description("Mise à disposition")]
	MiseADisposition = 203,
	/// <summary>
	/// Facture électronique prise en charge par la plateforme
	/// </summary>
	[Description("Prise en charge")]
	PriseEnCharge = 204,
	/// <summary>
	/// Facture électronique approuvée
	/// </summary>
	[Description("Approuvée")]
	Aprouvee = 205,
	/// <summary>
	/// Facture électronique approuvée partiellement
	/// </summary>
	[Description("Approuvée partiellement")]
	AprouveePartiellement = 206,
	/// <summary>
	/// Facture électronique en litige
	/// </summary>
	[Description("Facture en litige")]
	EnLitige = 207,
	/// <summary>
	/// Facture électronique suspendue
	/// </summary>
	[Description("Suspendue")]
	Suspendue = 208,
	/// <summary>
	/// Facture électronique complétée
	/// </summary>
	[Description("Complétée")]
	Completee = 209,
	/// <summary>
	/// Facture électronique refusée
	/// </summary>
	[Description("Refusée")]
	Refusee = 210,
	/// <summary>
	/// Facture passée en paiement
	/// </summary>
	[Description("Paiement transmis")]
	PaiementTransmis = 211,
	/// <summary>
	/// Encaissée
	/// </summary>
	[Description("Encaissée")]
	Encaissee = 212,
	/// <summary>
	/// Rejetée
	/// </summary>
	[Description("Rejetée")]
	Rejetee = 213,
	/// <summary>
	/// Visée pour valoir certification du service fait
	/// </summary>
	[Description("Visée")]
	Visee = 214,
	/// <summary>
	/// Non visée
	/// </summary>
	[Description("Non visée")]
	NonVisee = 215,
}
