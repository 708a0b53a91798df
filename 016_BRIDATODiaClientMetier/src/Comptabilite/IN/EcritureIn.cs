/*
 * Gathers the movement lines of one accounting entry, in the order they are added. It exposes them
 * framed by a start line of type 1 and an end line of type 3, both created anew on each
 * enumeration.
 */
using System.Linq;
using System.Collections.Generic;
namespace BRIDATO.DiaClient.Metier.Comptabilite.IN;

public sealed class EcritureIn : IContenuIn
{
    private readonly List<EcritureInLigne> lignesEcriture;

    /// <inheritdoc />
    public IEnumerable<LigneIn> LignesIn => new LigneIn[] { new EcritureInDebut() }.Concat(LignesEcriture).Concat(new LigneIn[] { new EcritureInFin() });

    public IReadOnlyList<EcritureInLigne> LignesEcriture => lignesEcriture;

    public EcritureIn()
    { lignesEcriture = new List<EcritureInLigne>(); }

    public void Ajouter(EcritureInLigne ligne)
    { lignesEcriture.Add(ligne); }

    public void Ajouter(IEnumerable<EcritureInLigne> ligne)
    { lignesEcriture.AddRange(ligne); }
}
