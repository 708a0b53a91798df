/*
 * Report of a version transfer: versions not found, versions not modifiable, and failed transfers.
 */
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.Objet
{
	public class BRIDATOObjetRapportTransfertDepot
    {
		public long[] IdsVersionsNonTrouvees { get; set; }
		public BRIDATOEnrDoc_arbo_adr[] VersionsNonModifiables { get; set; }
		public BRIDATOEnrDoc_arbo_adr[] VersionsEchecTransfert { get; set; }

		/// <summary>
		/// True only when every array is null or empty.
		/// </summary>
		public bool Succes =>
			!(IdsVersionsNonTrouvees?.Length > 0) &&
			!(VersionsNonModifiables?.Length > 0) &&
			!(VersionsEchecTransfert?.Length > 0);
	}
}
