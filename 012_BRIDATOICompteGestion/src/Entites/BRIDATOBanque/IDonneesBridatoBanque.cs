/*
 * Groups TacheBridatoBanque, ReleveBridatoBanque and RibBridatoBanque arrays behind settable
 * properties.
 */
namespace BRIDATO.ICompte.Gestion.Entites.BRIDATOBanque
{
    public interface IDonneesBridatoBanque
    {
        TacheBridatoBanque[] Taches { get; set; }
        ReleveBridatoBanque[] Releves { get; set; }
        RibBridatoBanque[] Ribs { get; set; }
    }
}
