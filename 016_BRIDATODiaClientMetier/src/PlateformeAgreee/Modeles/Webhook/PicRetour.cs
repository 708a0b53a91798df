using System.Collections.Generic;
namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook;

/// <summary>
/// Format standardisé des erreurs renvoyées par l'API PIC.
/// </summary>
public class PicRetour
{
    /// <summary>
    /// Endpoint ou contexte fonctionnel de l'erreur.
    /// </summary>
    public string Requete { get; set; }

    /// <summary>
    /// Code métier PIC de l'erreur.
    /// </summary>
    public int Code { get; set; }

    /// <summary>
    /// Code technique de l'erreur.
    /// </summary>
    public string Erreur { get; set; }

    /// <summary>
    /// Message lisible à destination de l'utilisateur.
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Détail technique éventuel fourni par la PDP.
    /// </summary>
    public string Exception { get; set; }

    /// <summary>
    /// Détail par champ ou par règle de validation.
    /// </summary>
    public List<ErreurDetail> Detail { get; set; } = new();

    /// <summary>
    /// One entry per field or rule in PicRetour.Detail, which starts as an empty list.
    /// </summary>
    public class ErreurDetail
    {
        /// <summary>
        /// Champ concerné par l'erreur.
        /// </summary>
        public string Champ { get; set; }

        /// <summary>
        /// Message détaillé associé au champ.
        /// </summary>
        public string Message { get; set; }
    }
}
