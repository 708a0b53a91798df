using System.Runtime.InteropServices;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu.GestionProcessusEnfants;

/// <summary>
/// Six ulong fields packed in order make 48 bytes with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct CompteurES
{
    // Pouvant etre inspire des structures natives Job Object `IO_COUNTERS`.
    // Compteurs lectures/ecritures du job (agregation d'arbre).
    public ulong NbOperationsLecture;
    /// <summary>
    /// Reads, writes and other operations, in that fixed order. The byte volumes below follow the
    /// same order.
    /// </summary>
    public ulong NbOperationsEcriture;
    public ulong NbOperationsAutres;

    // Volumes lectures/ecritures du job (agregation d'arbre).
    public ulong NbOctetsLecture;
    public ulong NbOctetsEcriture;
    public ulong NbOctetsAutres;
}
