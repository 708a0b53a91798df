/*
 * Returned folder, identified only by its numeric id.
 */
namespace BRIDATO.DiaClient.Metier.EspaceClient.Model.API.Retour
{
    public class Dossier
    {
        public long Id { get; set; }
    }
}
