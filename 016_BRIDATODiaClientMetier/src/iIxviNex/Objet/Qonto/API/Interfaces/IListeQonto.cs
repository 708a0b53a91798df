/*
 * Contract for paged list responses: a Pagination block plus RecupererResultats, which returns the
 * page's items as a List<T>.
 */
using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Common;

namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Interfaces
{
    public interface IListeQonto<T>
    {
        Pagination Pagination { get; set; }

        List<T> RecupererResultats();
    }
}
