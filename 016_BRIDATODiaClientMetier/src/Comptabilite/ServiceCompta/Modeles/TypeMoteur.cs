/*
 * Engine selector; Aucun is 0, so an unset field reads as no engine.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.ServiceCompta.Modeles;

public enum TypeMoteur
{
	Aucun,
	MySQL,
	BRIDATO
}
