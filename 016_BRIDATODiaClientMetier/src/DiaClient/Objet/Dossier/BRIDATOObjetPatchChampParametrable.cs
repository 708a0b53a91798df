/*
 * Carries the result of a configurable-field patch: the address fields involved and the errors
 * raised, each error holding a name and a description.
 */
using BRIDATO.DiaClient.Metier.DiaClient.Entite;

using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Dossier
{
  public class BRIDATOObjetPatchChampParametrable
  {
    #region Constructeurs

    public BRIDATOObjetPatchChampParametrable()
    {
    }

    #endregion Constructeurs

    #region Propriétés

    /// <summary>
    /// Neither list is created by the constructor, so both are null until assigned.
    /// </summary>
    public List<BRIDATOEntiteChampParametrableAdresse> ChampsParametrables { get; set; }

    public List<BRIDATOObjetPatchChampParametrableErreur> Erreurs { get; set; }

    #endregion Propriétés
  }

  public class BRIDATOObjetPatchChampParametrableErreur
  {
    #region Constructeurs

    public BRIDATOObjetPatchChampParametrableErreur()
    {
    }

    #endregion Constructeurs

    #region Propriétés

    public string Nom { get; set; }

    public string Description { get; set; }

    #endregion Propriétés
  }
}
