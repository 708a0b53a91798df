using System;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
  /// <summary>
  /// Classe BRIDATOTableRep_uid d'accès à la table REP_UID
  /// </summary>
  internal class BRIDATOTableRep_uid : BRIDATOTable<BRIDATOEnrRep_uid>
  {
    public BRIDATOEnrRep_uid getFromReplique(long Repid)
    {
      // Repid is a long, so it is written straight into the condition without quoting.
      SQLSelectEnregistrements("REP_UID.REP_ID=" + Repid.ToString(), "", "");
      // Returns the first matching row only, or null when none exists.
      if (premierEnregistrementExist())
        return enregistrements[0];
      return null;
    }
    /// <summary>
    /// Constructeur d'accès public au table (mode réplique forcé)
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    public BRIDATOTableRep_uid(BRIDATOBddCnx bddcnx) : base(bddcnx)
    {
    }

    /// <summary>
    /// Constructeur d'accès interne au table 
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    /// <param name="barchive">En memoire</param>
    internal BRIDATOTableRep_uid(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
    {
    }

    /// <summary>
    /// Obtenir le type de l'enregistrement d'un objet BRIDATOEnrRep_uid
    /// </summary>
    /// <returns></returns>
    protected override Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrRep_uid);
    }

    public BRIDATOEnrReplique[] repliques
    {
      get
      {
        // Every linked item must be a BRIDATOEnrReplique, or Cast throws when the array is built.
        return getArrayTableLie("repliques").Cast<BRIDATOEnrReplique>().ToArray();
      }
    }

  }
}
