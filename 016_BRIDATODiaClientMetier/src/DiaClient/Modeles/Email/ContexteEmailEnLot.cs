/*
 * Carries the recipients (To, CC and BCC lists), a temporary folder and a file name for a batch
 * email.
 */
namespace BRIDATO.DiaClient.Metier.DiaClient.Modeles.Email
{
    public class ContexteEmailEnLot
    {
        public string[] Destinataires { get; set; }
        public string RepertoireTemporaire { get; set; }
        public string NomFichier { get; set; }
        public string[] CC { get; set; }
        public string[] CCI { get; set; }
    }
}
