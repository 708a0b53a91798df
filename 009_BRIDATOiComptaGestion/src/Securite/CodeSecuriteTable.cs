/*
 * Numbers stored in WUSERDRT_I_TYPE to tell kinds of rights apart.
 */
namespace BRIDATO.iCompta.Gestion.Securite
{
  public enum CodeSecuriteTable
  {
    Fonctions = 1,
  }
}
