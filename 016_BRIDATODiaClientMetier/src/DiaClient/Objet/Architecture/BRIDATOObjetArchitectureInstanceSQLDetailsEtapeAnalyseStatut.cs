/*
 * Holds one admin-action status for each analysis step run on a SQL instance: nomad records,
 * broken tables, counters, optimized tables and GED. Each is left at the enum's default until
 * assigned.
 */
using BRIDATO.BaseSysteme.Gestion.Log.Enum;

using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
  [Serializable]
  public class BRIDATOObjetArchitectureInstanceSQLDetailsEtapeAnalyseStatut
  {
    #region Constructeurs

    public BRIDATOObjetArchitectureInstanceSQLDetailsEtapeAnalyseStatut()
    {
    }

    #endregion Constructeurs

    #region Propriétés

    public BRIDATOEnumStatutActionAdminMySQL Nomades { get; set; }

    public BRIDATOEnumStatutActionAdminMySQL TablesCassees { get; set; }

    public BRIDATOEnumStatutActionAdminMySQL Compteurs { get; set; }

    public BRIDATOEnumStatutActionAdminMySQL TablesOptimisees { get; set; }

    public BRIDATOEnumStatutActionAdminMySQL Ged { get; set; }

    #endregion Propriétés
  }
}
