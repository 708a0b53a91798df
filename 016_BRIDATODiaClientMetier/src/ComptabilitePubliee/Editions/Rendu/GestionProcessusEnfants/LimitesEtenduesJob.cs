using System.Runtime.InteropServices;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu.GestionProcessusEnfants;

/// <summary>
/// Sequential layout means field order and sizes define the memory image. Keep the order if the
/// struct is passed to native code. The nuint fields are 4 or 8 bytes depending on process bitness.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct LimitesEtenduesJob
{
    // Champ standard de l'union `JOBOBJECT_EXTENDED_LIMIT_INFORMATION.BasicLimitInformation`.
    public LimitesJob LimitesBase;

    // Champ standard de l'union `JOBOBJECT_EXTENDED_LIMIT_INFORMATION.IoInfo`.
    public CompteurES CompteurES;

    // Limite memoire agregee au niveau processus pour tout l'arbre du job.
    public nuint LimiteMemoireProcessus;

    // Limite memoire agregee au niveau job pour tout l'arbre du job.
    public nuint LimiteMemoireJob;

    // RESERVE: pic observe de memoire processus gere par le runtime (non appliquable via JobObject).
    public nuint PicMemoireProcessusUtilisee;

    // RESERVE: pic observe de memoire job gere par le runtime (non appliquable via JobObject).
    public nuint PicMemoireJobUtilisee;
}
