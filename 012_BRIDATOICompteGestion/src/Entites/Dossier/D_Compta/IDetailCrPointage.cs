/*
 * Declares a read-write record of int CrCode, LePoint, LeParaPoint and HleParaPoint values.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IDetailCrPointage
    {
        int Id { get; set; }
        int CrCode { get; set; }
        int LePoint { get; set; }
        int LeParaPoint { get; set; }
        int HleParaPoint { get; set; }
    }
}
