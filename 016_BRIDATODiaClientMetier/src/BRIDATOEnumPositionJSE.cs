/*
 * Names nine positions, BAS_DROITE (0) through HAUT_GAUCHE (8); BAS_DROIT shares BAS_DROITE's
 * value.
 */
namespace BRIDATO.DiaClient.Metier
{
	public enum BRIDATOEnumPositionJSE
	{
		BAS_DROITE,
		BAS_CENTRE,
		BAS_GAUCHE,
		MILIEU_DROITE,
		MILIEU_CENTRE,
		MILIEU_GAUCHE,
		HAUT_DROITE,
		HAUT_CENTRE,
		HAUT_GAUCHE,
		BAS_DROIT = BAS_DROITE
	}
}
