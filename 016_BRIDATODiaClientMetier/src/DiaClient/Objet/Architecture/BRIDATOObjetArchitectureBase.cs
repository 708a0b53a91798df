/*
 * Abstract serializable base for architecture nodes, carrying a label, a node type, an error text
 * and an error/warning summary.
 */
using BRIDATO.BaseSysteme.Gestion.Log.Enum;

using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
  [Serializable]
  public abstract class BRIDATOObjetArchitectureBase
  {
    #region Constructeurs

    protected BRIDATOObjetArchitectureBase()
    {
    }

    #endregion Constructeurs

    #region Propriétés

    public string Libelle { get; set; }

    public BRIDATOEnumTypeArchitecture Type { get; set; }

    public string Erreur { get; set; }

    /// <summary>
    /// Each instance gets its own summary object, so counters start at zero and are never shared
    /// between nodes.
    /// </summary>
    public BRIDATOObjetArchitectureErreurAvertissement ResumeErreur { get; set; } = new BRIDATOObjetArchitectureErreurAvertissement();

    #endregion Propriétés
  }
}
