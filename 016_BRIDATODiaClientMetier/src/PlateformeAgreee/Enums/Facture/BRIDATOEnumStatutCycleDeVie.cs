/*
 * Explicit values group statuses by hundreds: 400 for transmission, 500 and 501 for admissibility,
 * 600 to 602 for receipt outcomes. Default 0 matches no status.
 */
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;

public enum BRIDATOEnumStatutCycleDeVie
{
    [System.ComponentModel.Description("Transmis")]
    Transmis = 400,
    [System.ComponentModel.Description("Recevable")]
    Recevable = 500,
    [System.ComponentModel.Description("Irrecevable")]
    Irrecevable = 501,    
    [System.ComponentModel.Description("Reçu")]
    Recu = 600,
    [System.ComponentModel.Description("Rejeté")]
    Rejete = 601,
    [System.ComponentModel.Description("Destinataire inconnu")]
    DestinataireInconnu = 602,
}
