using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Gestion
{
  /// <summary>
  /// Classe BRIDATOTableMod_miss d'accès à la table MOD_MISS 
  /// </summary>
  internal class BRIDATOTableMod_miss : BRIDATOTable<BRIDATOEnrMod_miss>
  {
    /// <summary>
    /// Recupere les missions-types presentes dans un modèle de missions-types selon le code du modèle et le code d'une mission-type
    /// </summary>
    /// <param name="modMisstyCode">code d'un modèle de missions-types</param>
    /// <param name="misstCode">code d'une mission-type </param>
    /// <returns>Le tableau des missions-types associées à un modèle</returns>
    public BRIDATOEnrMod_miss[] recupModeleMission(String modMisstyCode, String misstCode)
    {
      // Both codes are required; an empty one throws rather than running a query that is too
      // broad.
      if(String.IsNullOrEmpty(modMisstyCode))
      {
        throw new BRIDATOException("Le code modèle de missions-types est obligatoire");
      }

      if (String.IsNullOrEmpty(misstCode))
      {
        throw new BRIDATOException("Le code mission type est obligatoire");
      }

      // Both codes are quoted by outilSQL before being put into the condition.
      String req = " MOD_MISS.MODMISSTY_CODE=" + outilSQL.Quote(modMisstyCode);
      req += " AND MOD_MISS.MISST_CODE=" + outilSQL.Quote(misstCode);
      // Rows come back sorted by MODMISS_I_ORDRE, the order in which the template lists its
      // missions.
      SQLSelectEnregistrements(req, "MODMISS_I_ORDRE", "");

      return enregistrements;
    }

    /// <summary>
    /// Recupere les missions-types presentes dans un modèle de missions-types selon le code du modèle 
    /// </summary>
    /// <param name="modMisstyCode">code d'un modèle de missions-types</param>
    /// <returns>Le tableau des missions-types associées au même modèle</returns>
    public BRIDATOEnrMod_miss[] recupModeleMissions(String modMisstyCode)
    {
      if (String.IsNullOrEmpty(modMisstyCode))
      {
        throw new BRIDATOException("Le code modèle de missions-types est obligatoire");
      }

      // Only the template code filters here, so every mission type in the template is returned,
      // ordered by MODMISS_I_ORDRE.
      String req = " MOD_MISS.MODMISSTY_CODE=" + outilSQL.Quote(modMisstyCode);
      SQLSelectEnregistrements(req, "MODMISS_I_ORDRE", "");

      return enregistrements;
    }


    /// <summary>
    /// Constructeur d'accès public au table (mode réplique forcé)
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    public BRIDATOTableMod_miss(BRIDATOBddCnx bddcnx) : base(bddcnx)
    {
    }

    /// <summary>
    /// Constructeur d'accès interne au table 
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    /// <param name="barchive">En memoire</param>
    internal BRIDATOTableMod_miss(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx,barchive)
    {
    }

    /// <summary>
    /// Obtenir le type de l'enregistrement d'un objet BRIDATOEnrMod_miss
    /// </summary>
    /// <returns>type</returns>
    protected override Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrMod_miss);
    }
  }

}
