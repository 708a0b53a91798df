namespace BRIDATO.DiaClient.Gestion
{
  public class BRIDATOEnumListePlanning
  {

    // Valeur de l'enum "Type"
    internal enum type
    {
      /// <summary>
      /// Numbering starts at 1, so the default value 0 matches no member.
      /// </summary>
      _TYPE_COLLABORATEUR = 1,
      _TYPE_SÉLECTION_DYNAMIQUE
    };

    // Valeur de l'enum "Premier Jour"
    public enum premierJour
    {
      DateduJour = 1,
      PremierJourDuMois,
      DebutDeSemaine,
    };

    // Valeur de l'enum "Présence"
    internal enum presence
    {
      _PRESENCE_SOUS_TYPE_TOUS = 1,
      _PRESENCE_SOUS_TYPE_PRESENTS,
      _PRESENCE_SOUS_TYPE_SORTIS
    };

  }
}
