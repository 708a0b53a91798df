// Stand-in for the enums of the legacy vendor assembly Talvodor.Pdf (no source here): only the
// members that PribeVia (020) and ZalraLin (005) use. Values are this stand-in's own.
using System;

namespace Talvodor.Pdf
{
    public enum PDFErrorCode
    {
        PDF_S_SUCCESS = 0,
        FU_FileOpenError = 0x0A010001,
        FU_FileCreateError = 0x0A010002,
        // Structure endommagée trouvée par l'analyse (qpdf --check)
        FU_FileCorrupt = 0x0A010003,
        PC8_IncompatibleSecurityLevel = 0x0A020008,
        PU1_LogicalStructureDictionaryMissing = 0x0A030001,
        PU4_LogicalStructureTreeNotFlat = 0x0A030004,
        PU5_InvalidLogicalStructureTreeRootElement = 0x0A030005,
        PU6_LogicalStructurePartsNotMarkedContentReferences = 0x0A030006,
        PU7_UntaggedContent = 0x0A030007,
        PU8_NoAdjacentOpeningArtifactMarkedContent = 0x0A030008,
        PU9_LogicalStructureTreeContainedInvalidElements = 0x0A030009,
        PU10_CannotCreateAppearance = 0x0A03000A,
        PU11_SignatureRemoved = 0x0A03000B,
        PU12_PdfAFileMustNotBeEncrypted = 0x0A03000C,
        PU57_UriFormatViolation = 0x0A030039,
        PU58_UriUniquenessViolation = 0x0A03003A,
        PU59_UriConformanceInformationConflict = 0x0A03003B,
        // Signature impossible (certificat, clé privée, fournisseur)
        SIG_CreateError = 0x0A040001,
        // Code PIN du jeton refusé (lu par ZalraLin, 005)
        SIG_PinIncorrect = unchecked((int)0x8A130102)
    }

    [Flags]
    public enum PDFRecoveryOption
    {
        None = 0,
        InvalidUriRemoval = 1,
        InvalidPageRemoval = 2
    }

    [Flags]
    public enum PDFComprAttempt
    {
        None = 0,
        Flate = 1,
        LZW = 2,
        JBIG2 = 4
    }

    public enum PDFColorConversion
    {
        None = 0,
        Monochrome = 1
    }

    [Flags]
    public enum PDFStripType
    {
        None = 0,
        ID = 1
    }

    public enum PDFOptimizationProfile
    {
        Default = 0,
        MrcCompression = 1
    }

    [Flags]
    public enum PDFPermission
    {
        None = 0,
        Print = 4,
        Modify = 8,
        Copy = 16,
        Annotate = 32,
        FillForms = 256,
        SupportDisabilities = 512,
        Assemble = 1024,
        DigitalPrint = 2048
    }
}
