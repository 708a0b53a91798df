/*
 * Wraps a client ventilation record as an entity. Code reads and writes the record's sCode field,
 * while Libelle only reads sLibelle, since its setter has no body.
 */
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
  public class BRIDATOEntiteVentilationClient : BRIDATO.DiaClient.Metier.Entite.BRIDATOEntiteDia
  {
    #region Variables

    private BRIDATOEnrVentil_client _ventilClient;

    #endregion Variables

    #region Constructeurs

    public BRIDATOEntiteVentilationClient()
    {
    }

    /// <summary>
    /// Keeps the record by reference, so Code assignments change that shared record.
    /// </summary>
    public BRIDATOEntiteVentilationClient(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrVentil_client ventilClient) : base(cnxDia)
    {
      _ventilClient = ventilClient;
    }

    #endregion Constructeurs

    #region Propriétés

    public string Code
    {
      get
      {
        return _ventilClient.sCode;
      }
      set
      {
        _ventilClient.sCode = value;
      }
    }

    public string Libelle
    {
      get => _ventilClient.sLibelle;
      // Assignments are ignored; the label always comes from the record.
      set
      {
        // Interdit
      }
    }

    #endregion Propriétés
  }
}
