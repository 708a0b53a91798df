/*
 * Describes a database server location and classifies databases into base types in two ways. One
 * way probes a live MySQL connection for a characteristic table. The other matches the database
 * name against known prefixes and exact names. Both return BASE_INCONNUE when nothing matches.
 */
using BRIDATO.BaseSysteme.Gestion.Log.Enum;
using BRIDATO.SQL;

using System;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
  [Serializable]
  public class BRIDATOObjetArchitecture
  {
    #region Propriétés

    public string IP { get; set; }

    public int Port { get; set; }

    public string Serveur { get; set; }

    public string NomBase { get; set; }

    public string TypeBase { get; set; }

    /// <summary>
    /// Login and password are internal, so only code in the same assembly, such as the server
    /// constructors, can read or copy them.
    /// </summary>
    internal string BridatoSysLogin { get; set; }

    internal string BridatoSysPwd { get; set; }

    public BRIDATOEnumTypeArchitecture Type { get; set; }

    #endregion Propriétés

    #region Méthodes public

    public BRIDATOEnumTypeBase RecupererTypeBaseAvecCnx(BRIDATOBddMySQLCnx cnxSrv)
    {
      // Without a live connection no query is attempted and the type is reported as unknown.
      if (!cnxSrv.isConnecte())
      {
        return BRIDATOEnumTypeBase.BASE_INCONNUE;
      }

      using (BRIDATOBddMySQL bdd = new BRIDATOBddMySQL(cnxSrv))
      {
        // Est-ce une base GED (table DOCBLOB)
        bdd.Exec("SHOW TABLES LIKE 'DOCBLOB%'");
        // Any table whose name starts with DOCBLOB marks a GED database, classified as DOSSIER.
        // The connection wrapper is disposed by the using block on every path.
        if (bdd.Suivant())
        {
          return BRIDATOEnumTypeBase.DOSSIER;
        }
      }

      return BRIDATOEnumTypeBase.BASE_INCONNUE;
    }

    public BRIDATOEnumTypeBase RecupererTypeBaseAvecNom(string nomBase)
    {
      // Uppercasing makes matching case-insensitive, so "prp_x" classifies as PRP. A null name
      // throws here.
      nomBase = nomBase.ToUpper();

      if (nomBase.StartsWith("PRP_"))
      {
        return BRIDATOEnumTypeBase.PRP;
      }
      else if (nomBase.StartsWith("C_PAIEACD") || nomBase.StartsWith("C_SUPERVISEUR"))
      {
        return BRIDATOEnumTypeBase.PAIE_EXPERT;
      }
      else if (nomBase.StartsWith("PAIE_") || nomBase.StartsWith("DSN_"))
      {
        return BRIDATOEnumTypeBase.BASE_PAIE;
      }
      else if (nomBase.StartsWith("C_"))
      {
        return BRIDATOEnumTypeBase.COMPTABLE;
      }
      else if (nomBase.StartsWith("D_"))
      {
        return BRIDATOEnumTypeBase.PROSPECTION;
      }
      else if (nomBase.StartsWith("DELOC_"))
      {
        return BRIDATOEnumTypeBase.DELOCALISATION;
      }
      else if (nomBase.StartsWith("ARCHIV_"))
      {
        return BRIDATOEnumTypeBase.ARCHIVE;
      }
      else if (nomBase.StartsWith("PROD_COMMUN"))
      {
        return BRIDATOEnumTypeBase.PROD_COMMUN;
      }
      else if (nomBase.StartsWith("COMPTA_"))
      {
        return BRIDATOEnumTypeBase.BASE_COMPTABLE;
      }
      else if (nomBase == "MYSQL" || nomBase == "INFORMATION_SCHEMA" || nomBase == "PERFORMANCE_SCHEMA")
      {
        return BRIDATOEnumTypeBase.MYSQL;
      }
      else if (nomBase == "BRIDATO_SYSTEME")
      {
        return BRIDATOEnumTypeBase.LOGS;
      }

      // Aucune base correspondante
      return BRIDATOEnumTypeBase.BASE_INCONNUE;
    }

    #endregion Méthodes public
  }
}
