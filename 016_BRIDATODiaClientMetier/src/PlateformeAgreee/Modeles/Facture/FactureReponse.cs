/*
 * Carries an invoice file's raw bytes together with its file name.
 */
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;

public class FactureReponse
{
    public byte[] ContenuFichier { get; set; }

    public string NomFichier { get; set; }
}
