/*
 * Signature and sealing states of a document, each given an explicit code from 1 to 15.
 */
#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enumération des types de documents pour la factory
    /// </summary>
    public enum BRIDATOEnumTypeSignature
    {
        _DOC_SIGNE = 1,
        _DOC_CERTIFIE = 2,
        _DOC_CONTRESIGNE = 3,
        _DOC_A_SIGNER = 4,
        _DOC_ENCOURS_SIGNATURE = 5,
        _DOC_SIGNATAIRE_REFUSE = 6,
        _DOC_ERREUR_SIGNATURE  = 7,
        _DOC_BROUILLON_SIGNATURE = 8,
        _DOC_PREPARATION_SIGNATURE=9,
        /// <summary>
        /// Codes 10 to 13 repeat the in-progress, error, draft and preparation states of 5, 7, 8
        /// and 9 for sealing.
        /// </summary>
        _DOC_ENCOURS_SCELLEMENT = 10,
        _DOC_ERREUR_SCELLEMENT = 11,
        _DOC_BROUILLON_SCELLEMENT = 12,
        _DOC_PREPARATION_SCELLEMENT=13,
        _DOC_A_SCELLER_ULTERIEUREMENT = 14,
        _DOC_A_SIGNER_ULTERIEUREMENT = 15    
    }
}
