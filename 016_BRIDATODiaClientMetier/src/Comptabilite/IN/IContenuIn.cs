/*
 * Exposes its content only as an enumerable of LigneIn, with a getter and no setter.
 */
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Comptabilite.IN;

public interface IContenuIn
{
    IEnumerable<LigneIn> LignesIn { get; }
}
