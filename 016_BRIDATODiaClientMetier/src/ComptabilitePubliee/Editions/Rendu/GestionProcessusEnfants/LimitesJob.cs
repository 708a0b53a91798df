using System.Runtime.InteropServices;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Rendu.GestionProcessusEnfants;

/// <summary>
/// Sequential layout, so fields must stay in this order and keep these sizes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct LimitesJob
{
    // Pouvant etre inspire de la structure native `JOBOBJECT_BASIC_LIMIT_INFORMATION`.
    // Limite de temps CPU utilisateur par processus du job.
    public long LimiteTempsUtilisateurParProcessus;

    // Limite de temps CPU utilisateur cumule sur tous les processus du job.
    public long LimiteTempsUtilisateurParJob;

    // Bitmask de flags `JOB_OBJECT_LIMIT_*` actifs.
    public uint IndicateursLimite;

    // Bornes min/max du working set (exprimees en pages memoire, comme dans Win32).
    public nuint TailleMinEnsembleTravail;
    /// <summary>
    /// Minimum comes before maximum. Both are counted in pages.
    /// </summary>
    public nuint TailleMaxEnsembleTravail;

    // Nombre max de processus actifs simultanes dans le job.
    public uint LimiteProcessusActifs;

    // Masque d'affinite CPU autorise pour les processus du job.
    public long Affinite;

    // Priorite de classe de processus imposee aux membres du job.
    public uint ClassePriorite;

    // Associee a la planification (PriorityClass vs SchedulerClass selon API native).
    public uint ClasseOrdonnancement;
}
