/*
 * Report of a GED transfer: document ids not found, and failed documents keyed by id with their
 * exception.
 */
using BRIDATO.DiaClient.Gestion;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Objet
{
	public class BRIDATOObjetRapportTransfertGed
    {
		public HashSet<long> IdsDocsPaniereNonTrouves { get; set; }
		public Dictionary<long, (BRIDATOEnrPaniere_doc DocPaniere, System.Exception Exception)> DocsPaniereEchecTransfert { get; set; }

		/// <summary>
		/// True when both collections are null or empty.
		/// </summary>
		public bool Succes =>
			!(IdsDocsPaniereNonTrouves?.Count > 0) &&
			!(DocsPaniereEchecTransfert?.Count > 0);
	}
}
