using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
  #region Classe BRIDATOTableLiaison_externe
  /// <summary>
  /// Classe BRIDATOTableLiaison_externe d'accès à la table LIAISON_EXTERNE
  /// </summary>
  internal class BRIDATOTableLiaison_externe : BRIDATOTable<BRIDATOEnrLiaison_externe>
  {
    /// <summary>
    /// Recuperation d'une liste de données liées aux rubriques externes
    /// en fonction des données recherchées
    /// </summary>
    /// <param name="filtre">Filtre des liaisons à charger</param>
    /// <returns>BRIDATOEnrLiaison_externe[]</returns>
    public BRIDATOEnrLiaison_externe[] recupLiaisons(BRIDATOLiaisonExterneFiltre filtre)
    {
      // The condition always starts from "1", so an empty filter selects every link in the table.
      string condition = filtre.getConditionSQL(cnx);
      SQLSelectEnregistrements(condition, "", "");
      return enregistrements;
    }

    /// <summary>
    /// Recuperation d'une liste de données liées aux rubriques externes
    /// en fonction de la condition
    /// </summary>
    /// <param name="condition">Condition des liaisons à charger</param>
    /// <returns>BRIDATOEnrLiaison_externe[]</returns>
    public BRIDATOEnrLiaison_externe[] recupLiaisons(String condition)
    {
      SQLSelectEnregistrements(condition, "", "");
      return enregistrements;
    }

    /// <summary>
    /// Ajoute une liaison
    /// Si elle existe deja il la met juste a jour
    /// </summary>
    /// <param name="filtre">liaison </param>
    /// <returns>true si la liaison a été sauvegardée</returns>
    public bool ajouteLiaison(BRIDATOLiaisonExterneFiltre filtre)
    {
      // On recupere la valeur externe a mettre dans la table
      String sValExt = filtre.valeurExterne;

      // On set a null pour s'assurer de ne pas chercher avec une valeur externe
      filtre.valeurExterne = null;

      // valeurExterne was cleared just above, so the lookup matches on type, table, value and
      // external field only; the external value is what gets written, not a search key.
      BRIDATOEnrLiaison_externe[] listeLiaisons = recupLiaisons(filtre);

      // Si il y a plusieurs liaisons on arrete l'ajout
      if (listeLiaisons.Length > 1)
        return false;

      BRIDATOEnrLiaison_externe liaison;

      // No match yet: build a new link from the filter. typeTable and typeLiaison must have values
      // here, or .Value throws.
      if (listeLiaisons.Length < 1)
      {
        liaison = new BRIDATOEnrLiaison_externe();
        liaison.iTable = (int)filtre.typeTable.Value;
        liaison.iTypeExt = (int)filtre.typeLiaison.Value;
        liaison.sRubriqueExt = filtre.rubriqueExterne;
        liaison.sValeur = filtre.valeur;
      } else
      {
        // Exactly one match: reuse it so the save updates that row instead of adding a duplicate.
        liaison = listeLiaisons[0];
      }

      liaison.timestpModif = DateTime.Now;
      // The sync timestamp is set one hour before now; with a modification at 10:00, it reads
      // 09:00.
      liaison.timestpSynchroExt = DateTime.Now.Add(new TimeSpan(0, -1, 0, 0));
      liaison.sValeurExt = sValExt;
      // A null result from the save is reported as a failed save.
      if (SauvegardeEnregistrement(liaison) != null)
        return true;
      return false;
    }



    /// <summary>
    /// Constructeur d'accès public au table (mode réplique forcé)
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    public BRIDATOTableLiaison_externe(BRIDATOBddCnx bddcnx) : base(bddcnx)
    {
    }

    /// <summary>
    /// Constructeur d'accès interne au table 
    /// </summary>
    /// <param name="bddcnx">Connecteur de base données</param>
    /// <param name="barchive">En memoire</param>
    internal BRIDATOTableLiaison_externe(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
    {
    }
    /// <summary>
    /// Obtenir le type de l'enregistrement d'un objet BRIDATOEnrLiaison_externe
    /// </summary>
    /// <returns></returns>
    protected override Type getTypeEnregistrement()
    {
      return typeof(BRIDATOEnrLiaison_externe);
    }

  }
  #endregion
}
