/*
 * Wraps a client VAT record as an entity. Code passes reads and writes straight to the record,
 * while Libelle is read-only in effect because its setter discards values.
 */
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
  public class BRIDATOEntiteTvaClient : BRIDATO.DiaClient.Metier.Entite.BRIDATOEntiteDia
  {
    #region Variables

    private BRIDATOEnrTvaclient _tvaClient;

    #endregion Variables

    #region Constructeurs

    public BRIDATOEntiteTvaClient()
    {
    }

    public BRIDATOEntiteTvaClient(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrTvaclient tvaClient) : base(cnxDia)
    {
      _tvaClient = tvaClient;
    }

    #endregion Constructeurs

    #region Propriétés

    public string Code
    {
      get
      {
        return _tvaClient.sCode;
      }
      set
      {
        _tvaClient.sCode = value;
      }
    }

    public string Libelle
    {
      get => _tvaClient.sLibelle;
      // Empty setter: the label cannot be changed through this entity, only read from the record.
      set
      {
        // Interdit
      }
    }

    #endregion Propriétés
  }
}
