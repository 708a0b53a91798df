/*
 * Wraps a tariff record as an entity. Code reads and writes the record's field directly, while
 * Libelle can only be read because its setter ignores assignments.
 */
using BRIDATO.DiaClient.Gestion;


namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
  public class BRIDATOEntiteTarif : BRIDATO.DiaClient.Metier.Entite.BRIDATOEntiteDia
  {
    #region Variables

    private BRIDATOEnrTarif _tarif;

    #endregion Variables

    #region Constructeurs

    public BRIDATOEntiteTarif()
    {
    }

    public BRIDATOEntiteTarif(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrTarif tarif) : base(cnxDia)
    {
      _tarif = tarif;
    }

    #endregion Constructeur

    #region Propriétés

    public string Code
    {
      get
      {
        return _tarif.sCode;
      }
      set
      {
        _tarif.sCode = value;
      }
    }

    public string Libelle
    {
      get => _tarif.sLibelle;
      // Empty on purpose: assigning a label leaves the record untouched.
      set
      {
        // Interdit
      }
    }

    #endregion Propriétés
  }
}
