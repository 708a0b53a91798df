/*
 * Kinds of document log event, coded explicitly and consecutively from 1 to 24, most carrying a
 * French Description attribute that gives a display label for the action.
 */
namespace BRIDATO.DiaClient.Gestion.GED.Enum
{
    /// <summary>
    /// Enumération des types de log en base, permettant d'ajouter un document dans les archives
    /// </summary>
    public enum BRIDATOEnumTypeLog
    {
        /// <summary>
        /// Each label describes the finished action, so code 1 reads "Archivé" when shown through
        /// its DescriptionAttribute.
        /// </summary>
        [System.ComponentModel.Description("Archivé")]
        _EVE_ARCHIVE = 1,
        [System.ComponentModel.Description("Modifié")]
        _EVE_MODIF = 2,
        [System.ComponentModel.Description("Imprimé")]
        _EVE_IMPRIME = 3,
        [System.ComponentModel.Description("Faxé")]
        _EVE_FAX = 4,
        [System.ComponentModel.Description("Envoyé par mail")]
        _EVE_MAIL = 5,
        [System.ComponentModel.Description("Produit")]
        _EVE_CREATION = 6,
        [System.ComponentModel.Description("Restauré")]
        _EVE_RESTAURATION = 7,
        [System.ComponentModel.Description("Publié")]
        _EVE_PUBLIE = 8,
        [System.ComponentModel.Description("Rendu diffusable")]
        _EVE_DIFUS = 9,
        [System.ComponentModel.Description("Transféré")]
        _EVE_NOMAD = 10,
        [System.ComponentModel.Description("Validé")]
        _EVE_VALID = 11,
        [System.ComponentModel.Description("Dévalidé")]
        _EVE_ANNULE_VALID = 12,
        [System.ComponentModel.Description("Indexé")]
        _EVE_INDEX = 13,
        /// <summary>
        /// _EVE_SIGNER is labelled as both signed and sealed, while sealing alone is logged as
        /// _EVE_CERTIFIER (18).
        /// </summary>
        [System.ComponentModel.Description("Signé et scellé")]
        _EVE_SIGNER = 14,
        [System.ComponentModel.Description("Contre signé")]
        _EVE_CONTRE_SIGNER = 15,
        [System.ComponentModel.Description("Envoyé par mail automatiquement")]
        _EVE_MAIL_AUTO = 16,
        /// <summary>
        /// _EVE_NOUVELLE_VERSION carries no Description attribute, so code reading labels through
        /// DescriptionAttribute finds none for it.
        /// </summary>
        _EVE_NOUVELLE_VERSION = 17,
        [System.ComponentModel.Description("Scellé")]
        _EVE_CERTIFIER = 18,
        [System.ComponentModel.Description("Consulté i-Ged")]
        _EVE_IGED = 19,
        [System.ComponentModel.Description("Envoi de facture par mail")]
        _EVE_MAIL_FACTURE = 20,
        /// <summary>
        /// _EVE_GEDARCHIVE and _EVE_GEDDESARCHIVE also carry no Description attribute.
        /// </summary>
        _EVE_GEDARCHIVE = 21,
        _EVE_GEDDESARCHIVE = 22,
        [System.ComponentModel.Description("Envoyé en scellement")]
        _EVE_SCELLEMENT_ENVOYE = 23,
        [System.ComponentModel.Description("Envoyé en signature")]
        _EVE_SIGNATURE_ENVOYE = 24
    }
}
