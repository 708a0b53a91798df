using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Interfaces;

/// <summary>
/// Interface pour les réponses au requêtes de liste de Qonto.
/// </summary>
/// <typeparam name="T">Le type de liste de la réponse.</typeparam>
public interface IListeQonto<T>
{
	/// <summary>
	/// La pagination.
	/// </summary>
	Pagination Pagination { get; set; }

	/// <summary>
	/// Récupère la liste des résultats de la requête.
	/// </summary>
	/// <returns>La liste des résultats.</returns>
	List<T> RecupererResultats();
}
