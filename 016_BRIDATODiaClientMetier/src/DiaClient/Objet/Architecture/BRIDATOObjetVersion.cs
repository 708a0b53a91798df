/*
 * Holds an installed and an available version string, plus a flag set when retrieving them failed.
 */
namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
  public class BRIDATOObjetVersion
  {
    #region Propriétés

    public string Installee { get; set; }

    public string Disponible { get; set; }

    public bool ErreurRecuperation { get; set; }

    #endregion Propriétés
  }
}
