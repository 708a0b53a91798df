/*
 * Wraps a tree-criterion record as an entity whose Code and Libelle properties read and write the
 * record's fields directly. Changes therefore land on the same record object the caller passed in.
 */
using BRIDATO.DiaClient.Gestion;


namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
  public class BRIDATOEntiteGedCritereArborescence : BRIDATO.DiaClient.Metier.Entite.BRIDATOEntiteDia
  {
    #region Variables

    private BRIDATOEnrCritarbo _critArbo;

    #endregion Variables

    #region Constructeurs

    public BRIDATOEntiteGedCritereArborescence()
    {
    }

    /// <summary>
    /// Hands the connection to the base entity and keeps the record by reference. The parameterless
    /// constructor leaves the record null, so both properties need this constructor first.
    /// </summary>
    public BRIDATOEntiteGedCritereArborescence(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrCritarbo critereArborescence) : base(cnxDia)
    {
      _critArbo = critereArborescence;
    }

    #endregion Constructeurs

    #region Propriétés

    public string Code
    {
      get => _critArbo.sCode;
      set
      {
        _critArbo.sCode = value;
      }
    }

    public string Libelle
    {
      get => _critArbo.sLibelle;
      set => _critArbo.sLibelle = value;
    }

    #endregion Propriétés
  }
}
