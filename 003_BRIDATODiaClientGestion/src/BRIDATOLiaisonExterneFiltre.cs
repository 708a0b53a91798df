using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
  public class BRIDATOLiaisonExterneFiltre
  {
    #region variable public

    /// <summary>
    /// Type de la liaison
    /// </summary>
    public BRIDATOEnumLiaisonExtType? typeLiaison;

    /// <summary>
    /// Referent de la liaison
    /// </summary>
    public BRIDATOEnumLiaisonExtTable? typeTable;

    /// <summary>
    /// Identifiant de la liaison (ex: IdRub)
    /// </summary>
    public String valeur;

    /// <summary>
    /// Nom de la rubrique externe
    /// </summary>
    public String rubriqueExterne;

    /// <summary>
    /// Identifiant de la liaison (ex: nom de la rub ds la source externe)
    /// </summary>
    public String valeurExterne;

    #endregion

    /// <summary>
    /// Constructeur
    /// </summary>
    public BRIDATOLiaisonExterneFiltre()
    {
    }

    #region Methode internes
    /// <summary>
    /// Obtenir la condition SQL pour la recherche selon le filtre
    /// </summary>
    /// <returns></returns>
    internal String getConditionSQL(BRIDATOBddCnx cnx)
    {
      BRIDATOChaineSQL outilSQL = new BRIDATOChaineSQL(cnx);
      // Construction de la condition de recherche
      String condition = "1";

      // A type is added to the condition only when it is set and is a declared member of the enum;
      // any other value is left out rather than matched.
      if (typeLiaison.HasValue && Enum.IsDefined(typeof(BRIDATOEnumLiaisonExtType), typeLiaison))
        condition += " AND " + outilSQL.construitConditionEgal((int)typeLiaison.Value, "LEXT_I_TYPE_EXT");

      if (typeTable.HasValue && Enum.IsDefined(typeof(BRIDATOEnumLiaisonExtTable), typeTable))
        condition += " AND " + outilSQL.construitConditionEgal((int)typeTable.Value, "LEXT_I_TABLE");

      // Null and empty strings both leave a column unfiltered, so razFiltre's empty strings mean
      // "no condition".
      if (!String.IsNullOrEmpty(valeur))
        condition += " AND " + outilSQL.construitConditionEgal(valeur, "LEXT_VALEUR");

      if (!String.IsNullOrEmpty(rubriqueExterne))
        condition += " AND " + outilSQL.construitConditionEgal(rubriqueExterne, "LEXT_RUBRIQUE_EXT");

      if (!String.IsNullOrEmpty(valeurExterne))
        condition += " AND " + outilSQL.construitConditionEgal(valeurExterne, "LEXT_VALEUR_EXT");

      // Example: type 2 and value "X" give "1 AND <type = 2> AND <value = 'X'>", with each
      // equality built by outilSQL.
      return condition;
    }

    /// <summary>
    /// Remet le filtre a zero
    /// </summary>
    internal void razFiltre()
    {
      // Clearing every field returns the filter to its match-all state.
      typeLiaison = null;
      typeTable = null;
      valeur = "";
      rubriqueExterne = "";
      valeurExterne = "";
    }

    #endregion

  }
}
