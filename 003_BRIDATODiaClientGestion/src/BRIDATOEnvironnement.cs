using System;
using BRIDATO.SQL;
using BRIDATO.Util;
namespace BRIDATO.DiaClient.Gestion
{

  #region Classe BRIDATOEnrEnvironnement
  /// <summary>
  /// Classe BRIDATOEnrEnvironnement définissant un enregistrement de la table ENVIRONNEMENT
  /// </summary>
  [BRIDATOAttributTableBdd("ENVIRONNEMENT", false)]
  public class BRIDATOEnrEnvironnement : SQL.BRIDATOEnr
  {
    /// <summary>
    /// Obtenir le type du tableau du table associé à l'enregistrement
    /// </summary>
    /// <returns>Type du tableau</returns>
    public override Type getTypeBRIDATOTable()
    {
      return typeof(BRIDATOTableEnvironnement);
    }

    /// <summary>
    /// Representer l'enregistrement sous forme de chaine pour afficher dans les controles
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return private_sCode.ToString();
    }

    [SQL.BRIDATOAttributRubriqueBdd("ENV_CODE", true, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst._NULL, true, false, 550, 10)]
    private String private_sCode = "";

    [SQL.BRIDATOAttributRubriqueBdd("ENV_LIBELLE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst._NULL, true, false, 550, 100)]
    private String private_sLibelle = "";

    [SQL.BRIDATOAttributRubriqueBdd("ENV_SRVCOMMUN", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst._NULL, true, false, 550, 100)]
    private String private_sSrvcommun = "";

    [SQL.BRIDATOAttributRubriqueBdd("ENV_SRVDATA", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst._NULL, true, false, 550, 100)]
    private String private_sSrvdata = "";

    [SQL.BRIDATOAttributRubriqueBdd("ENV_JSN_SUP", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst._NULL, true, false, 550, 65536)]
    private String private_sJsnSup = "";

    [SQL.BRIDATOAttributRubriqueBdd("ENV_SRVCOMMUN_ACDPAIE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst._NULL, true, false, 550, 100)]
    private String private_sSrvcommunAcdpaie = "";

    [SQL.BRIDATOAttributRubriqueBdd("ENV_SRVDATA_ACDPAIE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst._NULL, true, false, 550, 100)]
    private String private_sSrvdataAcdpaie = "";

    /// <summary>Serveur des bases communes BRIDATO Paie (c_paieacd).</summary>
    public String sSrvcommunAcdpaie
    {
      get { return private_sSrvcommunAcdpaie; }
      set { value = value ?? ""; if (value != private_sSrvcommunAcdpaie) { private_sSrvcommunAcdpaie = value; AjouteHistoriqueModification("private_sSrvcommunAcdpaie"); } }
    }

    /// <summary>Serveur des bases de données BRIDATO Paie des dossiers (paie_CODE).</summary>
    public String sSrvdataAcdpaie
    {
      get { return private_sSrvdataAcdpaie; }
      set { value = value ?? ""; if (value != private_sSrvdataAcdpaie) { private_sSrvdataAcdpaie = value; AjouteHistoriqueModification("private_sSrvdataAcdpaie"); } }
    }

    public String sCode
    {
      get
      {
        return private_sCode;
      }
      set
      {
        // Null is stored as "", so the getter never returns null.
        if (String.IsNullOrEmpty(value))
        {
          value = "";
        }
        // History is written only for a real change; setting the same value records nothing.
        if (value != private_sCode)
        {
          // Values are cut to the column width of 10 characters; "ABCDEFGHIJKL" is saved as
          // "ABCDEFGHIJ".
          if ((!String.IsNullOrEmpty(value)) && (value.Length > 10))
          {
            value = value.Substring(0, 10);
          }
          private_sCode = value;
          // The name passed is the private field name, which must match the attributed field for
          // the change to be tracked.
          AjouteHistoriqueModification("private_sCode");
        }
      }
    }

    public String sLibelle
    {
      get
      {
        return private_sLibelle;
      }
      set
      {
        if (String.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != private_sLibelle)
        {
          // Labels are truncated to the 100-character column width.
          if ((!String.IsNullOrEmpty(value)) && (value.Length > 100))
          {
            value = value.Substring(0, 100);
          }
          private_sLibelle = value;
          AjouteHistoriqueModification("private_sLibelle");
        }
      }
    }

    public String sSrvcommun
    {
      get
      {
        return private_sSrvcommun;
      }
      set
      {
        if (String.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != private_sSrvcommun)
        {
          // Cut to 100 characters, the ENV_SRVCOMMUN column width.
          if ((!String.IsNullOrEmpty(value)) && (value.Length > 100))
          {
            value = value.Substring(0, 100);
          }
          private_sSrvcommun = value;
          AjouteHistoriqueModification("private_sSrvcommun");
        }
      }
    }

    public String sSrvdata
    {
      get
      {
        return private_sSrvdata;
      }
      set
      {
        if (String.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != private_sSrvdata)
        {
          // Cut to 100 characters, the ENV_SRVDATA column width.
          if ((!String.IsNullOrEmpty(value)) && (value.Length > 100))
          {
            value = value.Substring(0, 100);
          }
          private_sSrvdata = value;
          AjouteHistoriqueModification("private_sSrvdata");
        }
      }
    }

    public String sJsnSup
    {
      get
      {
        return private_sJsnSup;
      }
      set
      {
        if (String.IsNullOrEmpty(value))
        {
          value = "";
        }
        if (value != private_sJsnSup)
        {
          // JSON longer than 65536 characters is truncated, which can leave an invalid document.
          if ((!String.IsNullOrEmpty(value)) && (value.Length > 65536))
          {
            value = value.Substring(0, 65536);
          }
          private_sJsnSup = value;
          AjouteHistoriqueModification("private_sJsnSup");
          // Runs only after the value has been stored and its change recorded.
          OnsJsnSupChanged();
        }
      }
    }

    private void OnsJsnSupChanged()
    {

    }



  }
  #endregion

  #region Classe BRIDATOTableEnvironnement
  /// <summary>
  /// Classe BRIDATOTableEnvironnement d'accès à la table ENVIRONNEMENT 
  /// </summary>
  internal class BRIDATOTableEnvironnement : SQL.BRIDATOTable<BRIDATOEnrEnvironnement>
  {

    /// <summary>
    /// Sauvegarde d'un enregistrement
    /// </summary>
    /// <param name="enregistrement">Enregistrement à sauver</param>
    /// <returns>L'enregistrement sauvegardé</returns>
    public override BRIDATOEnrEnvironnement SauvegardeEnregistrement(BRIDATOEnrEnvironnement enregistrement)
    {
      return base.SauvegardeEnregistrement(enregistrement);
    }

    /// <summary>
    /// Sauvegarde de tout les enregistrements du tableau mémoire
    /// </summary>
    /// <param name="enregistrements">tableau des enregistrements à sauvegarder</param>
    /// <returns>Les enregistrements sauvegardés</returns>
    public override BRIDATOEnrEnvironnement[] SauvegardeEnregistrements(BRIDATOEnrEnvironnement[] enregistrements)
    {
      // Each record is saved through the override first; the base batch save then receives the
      // same array again.
      foreach (BRIDATOEnrEnvironnement enr in enregistrements)
      {
        SauvegardeEnregistrement(enr);
      }
      return base.SauvegardeEnregistrements(enregistrements);
    }

    /// <summary>
    /// Constructeur d'accès public au table (mode réplique forcé)
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    public BRIDATOTableEnvironnement(BRIDATOBddCnx bddcnx) : base(bddcnx)
    {
    }

    /// <summary>
    /// Constructeur d'accès interne au table 
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    /// <param name="barchive">En memoire</param>
    internal BRIDATOTableEnvironnement(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
    {
    }
    /// <summary>
    /// Obtenir le type de l'enregistrement d'un objet BRIDATOEnrEnvironnement
    /// </summary>
    /// <returns></returns>
    protected override Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrEnvironnement);
    }
  }
  #endregion
}
