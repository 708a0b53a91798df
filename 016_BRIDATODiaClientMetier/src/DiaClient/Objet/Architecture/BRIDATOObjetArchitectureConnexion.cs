/*
 * Records a connection's type, URL and sandbox flag, together with named statuses whose
 * combination gives an overall validity flag.
 */
using BRIDATO.DiaClient.Metier.DiaClient.Enums.Architecture;

using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
  [Serializable]
  public class BRIDATOObjetArchitectureConnexion
  {
    #region Variables

    /// <summary>
    /// Created empty by the constructor. Keys are status names, and a duplicate key on Add throws.
    /// </summary>
    public Dictionary<string, BRIDATOEnumArchitectureConnexionStatut> statuts;
    #endregion Variables

    #region Constructeurs

    public BRIDATOObjetArchitectureConnexion()
    {
      statuts = new Dictionary<string, BRIDATOEnumArchitectureConnexionStatut>();
    }

    #endregion Constructeurs

    #region Propriétés

    public BRIDATOEnumArchitectureConnexionType typeConnexion { get; set; }

    public bool etatGlobalValide
    {
      get
      {
        // True only when every status is Valide. With no statuses recorded, All returns true, so
        // an empty dictionary counts as valid.
        return statuts.All(s => s.Value == BRIDATOEnumArchitectureConnexionStatut.Valide);
      }
    }

    public string url { get; set; }

    public bool modeBacASable { get; set; }

    #endregion Propriétés
  }
}
