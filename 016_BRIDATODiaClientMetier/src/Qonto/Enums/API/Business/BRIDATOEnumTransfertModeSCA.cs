namespace BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

/// <summary>
/// Enumération des méthodes de SCA pour un transfert.
/// </summary>
/// <remarks>
/// Source : https://api-doc.qonto.com/docs/business-api/4bcb10eab4c39-list-a-transfer.
/// </remarks>
public enum BRIDATOEnumTransfertModeSCA
{
	/// <summary>
	/// Le transfert a été authentifié par l'utilisateur avec un appareil appairé avec Qonto.
	/// </summary>
	PairedDevice = 0,

	/// <summary>
	/// Le transfert a été authentifié par l'utilisateur avec une "PassKey".
	/// </summary>
	PassKey = 1,

	/// <summary>
	/// Le transfert a été authentification manuellement via l'environnement Sandbox..
	/// </summary>
	Mock = 2,

	/// <summary>
	/// Le transfert a été authentifié par l'utilisateur en entrant un code reçu par SMS.
	/// </summary>
	SmsOtp = 3,
}
