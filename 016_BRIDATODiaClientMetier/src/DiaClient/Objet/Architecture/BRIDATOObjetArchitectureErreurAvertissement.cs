/*
 * Counts warnings and errors found for an architecture element; both start at zero.
 */
using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
  [Serializable]
  public class BRIDATOObjetArchitectureErreurAvertissement
  {
    #region Constructeurs

    public BRIDATOObjetArchitectureErreurAvertissement()
    {
    }

    #endregion Constructeurs

    #region Propriétés

    public int NombreAvertissements { get; set; }

    public int NombreErreurs { get; set; }

    #endregion Propriétés
  }
}
