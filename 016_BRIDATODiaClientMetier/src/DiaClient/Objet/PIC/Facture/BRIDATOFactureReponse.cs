namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.PIC.Facture
{
    public class BRIDATOFactureReponse
    {
        /// <summary>
        /// Raw file bytes. NomFichier names the PDF.
        /// </summary>
        public byte[] ContenuFichier { get; set; }

        /// <summary>
        /// Nom du fichier PDF
        /// </summary>
        public string NomFichier { get; set; }
    }
}
