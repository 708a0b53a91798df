namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// État de signature d'un document pour le filtre GED : 0 non signé, sinon la valeur de
    /// BRIDATOEnumTypeSignature (DOCUMENT.DOC_I_TYPE_SIGNATURE).
    /// </summary>
    public enum BRIDATOEnumTypeSignatureAvanceeDoc
    {
        /// <summary>
        /// Each value equals a BRIDATOEnumTypeSignature constant, so a DOC_I_TYPE_SIGNATURE value
        /// casts straight to this enum. Changing those constants changes these values.
        /// </summary>
        NonSigné = 0,
        SigneValide = BRIDATOEnumTypeSignature._DOC_SIGNE,
        SigneScelleValide = BRIDATOEnumTypeSignature._DOC_CERTIFIE,
        SigneContreSigne = BRIDATOEnumTypeSignature._DOC_CONTRESIGNE,
        PourSigner = BRIDATOEnumTypeSignature._DOC_A_SIGNER,
        EnCoursDeSignature = BRIDATOEnumTypeSignature._DOC_ENCOURS_SIGNATURE,
        SignatureErreur = BRIDATOEnumTypeSignature._DOC_ERREUR_SIGNATURE,
        SignatureBrouillon = BRIDATOEnumTypeSignature._DOC_BROUILLON_SIGNATURE,
        SignaturePreparation = BRIDATOEnumTypeSignature._DOC_PREPARATION_SIGNATURE,
        EnCoursDeScellement = BRIDATOEnumTypeSignature._DOC_ENCOURS_SCELLEMENT,
        ScellementErreur = BRIDATOEnumTypeSignature._DOC_ERREUR_SCELLEMENT,
        ScellementBrouillon = BRIDATOEnumTypeSignature._DOC_BROUILLON_SCELLEMENT,
        ScellementPreparation = BRIDATOEnumTypeSignature._DOC_PREPARATION_SCELLEMENT,
        PourSceller = BRIDATOEnumTypeSignature._DOC_A_SCELLER_ULTERIEUREMENT,
        PourSignerSceller = BRIDATOEnumTypeSignature._DOC_A_SIGNER_ULTERIEUREMENT
    }
}
