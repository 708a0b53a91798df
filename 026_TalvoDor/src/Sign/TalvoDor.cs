/*
 * Declares public enums, grouped by feature namespace, plus internal callback delegate types.
 * Every enum member has an explicit value, so casting an int to or from one of these enums depends
 * on those numbers and not on declaration order. Some enums are bit sets whose members can be
 * OR-combined. The rest pick one option. The delegates in TalvoDor.Internal marshal as stdcall
 * function pointers, and each takes an IntPtr handle as its first argument.
 */
#nullable enable // Make all reference types nullable, CS8632
#pragma warning disable CS1591 // Do not warn about missing XML documentation

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace TalvoDor.Sign
{
	/// <summary>
	/// Numbering starts at 1, so default(AddValidationInformation), which is 0, is not a named
	/// member. SignatureRemoval and several other selector enums here follow the same pattern.
	/// </summary>
	public enum AddValidationInformation
	{
		None = 1,
		Latest = 2,
		All = 3,
	}
	public enum SignatureRemoval
	{
		None = 1,
		Signed = 2,
		All = 3,
	}
	public enum WarningCategory
	{
		PdfARemoved = 1,
		SignedDocEncryptionUnchanged = 2,
		AddValidationInformationFailed = 3,
	}
}
namespace TalvoDor.Extraction
{
	public enum TextExtractionFormat
	{
		// Failure value of the native getter (TextOptions.ExtractionFormat).
		Invalid = 0,
		DocumentOrder = 1,
		Monospace = 2,
	}
}
namespace TalvoDor.PdfA.Conversion
{
	public enum AFRelationship
	{
		Source = 1,
		Data = 2,
		Alternative = 3,
		Supplement = 4,
		Unspecified = 5,
	}
	/// <summary>
	/// The numbers are written in decimal. 16777216 is 0x01000000 and 33554432 is 0x02000000, so
	/// the top byte changes between groups. Members that share a top byte count up by one in the
	/// low bits, for example 0x03000000 through 0x03000005.
	/// </summary>
	public enum EventCode
	{
		Generic = 1,
		RemovedXfa = 16777216,
		FontNonEmbeddedOrderingIdentity = 16777217,
		FontNoRotate = 16777218,
		FontNoItalicSimulation = 16777219,
		ClippedNumberValue = 16777220,
		RecoveredImageSize = 33554432,
		RepairedFont = 33554433,
		CopiedOutputIntent = 50331648,
		SetOutputIntent = 50331649,
		GeneratedOutputIntent = 50331650,
		SetColorProfile = 50331651,
		GeneratedColorProfile = 50331652,
		CreatedCalibrated = 50331653,
		RenamedColorant = 67108864,
		ResolvedColorantCollision = 67108865,
		EmbededFont = 100663296,
		SubstitutedFont = 117440512,
		SubstitutedMultipleMaster = 117440513,
		ConvertedToStamp = 150994944,
		RemovedDocumentMetadata = 201326592,
		CopiedEmbeddedFile = 251658240,
		ConvertingEmbeddedFileStart = 251658241,
		ConvertingEmbeddedFileSuccess = 251658242,
		ChangedToInitialDocument = 268435456,
		ConvertingEmbeddedFileError = 268435457,
		RemovedEmbeddedFile = 268435458,
		RemovedFileAttachmentAnnotation = 268435459,
	}
	/// <summary>
	/// Each member is a distinct power of two, so it occupies one bit. For example,
	/// VisualDifferences | ManagedColors = 1 | 4 = 5.
	/// </summary>
	public enum EventCategory
	{
		VisualDifferences = 1,
		RepairedCorruption = 2,
		ManagedColors = 4,
		ChangedColorant = 8,
		RemovedExternalContent = 0x10,
		ConvertedFont = 0x20,
		SubstitutedFont = 0x40,
		RemovedTransparency = 0x80,
		RemovedAnnotation = 0x100,
		RemovedMultimedia = 0x200,
		RemovedAction = 0x400,
		RemovedMetadata = 0x800,
		RemovedStructure = 0x1000,
		RemovedOptionalContent = 0x2000,
		ConvertedEmbeddedFile = 0x4000,
		RemovedEmbeddedFile = 0x8000,
		RemovedSignature = 0x10000,
	}
	public enum EventSeverity
	{
		Information = 1,
		Warning = 2,
		Error = 3,
	}
	public enum InvoiceType
	{
		Zugferd = 1,
		FacturX = 2,
	}
}
namespace TalvoDor.Optimization
{
	public enum CompressionAlgorithmSelection
	{
		PreserveQuality = 1,
		Balanced = 2,
		Speed = 3,
	}
	public enum ConversionStrategy
	{
		nUndefined = 0,
		Copy = 1,
		Flatten = 2,
	}
	/// <summary>
	/// There is no member with value 1. Flatten uses 2, the same number as
	/// ConversionStrategy.Flatten.
	/// </summary>
	public enum RemovalStrategy
	{
		nUndefined = 0,
		Flatten = 2,
		Remove = 3,
	}
}
namespace TalvoDor.PdfA.Validation
{
	/// <summary>
	/// The categories are single bits from 0x1 through 0x100000, which are bits 0 to 20. Custom
	/// jumps to bit 30.
	/// </summary>
	public enum ErrorCategory
	{
		Format = 1,
		Pdf = 2,
		Encryption = 4,
		Color = 8,
		Rendering = 0x10,
		Alternate = 0x20,
		PostScript = 0x40,
		External = 0x80,
		Font = 0x100,
		Unicode = 0x200,
		Transparency = 0x400,
		UnsupportedAnnotation = 0x800,
		Multimedia = 0x1000,
		Print = 0x2000,
		Appearance = 0x4000,
		Action = 0x8000,
		Metadata = 0x10000,
		Structure = 0x20000,
		OptionalContent = 0x40000,
		EmbeddedFile = 0x80000,
		Signature = 0x100000,
		Custom = 0x40000000,
	}
}
namespace TalvoDor.Pdf2Image
{
	public enum BackgroundType
	{
		White = 1,
		Transparent = 2,
	}
	public enum ColorSpace
	{
		Rgb = 1,
		Gray = 2,
		Cmyk = 3,
	}
	public enum PngColorSpace
	{
		Rgb = 1,
		Gray = 2,
	}
	public enum JpegColorSpace
	{
		Rgb = 1,
		Gray = 2,
		Cmyk = 3,
	}
	public enum AnnotationOptions
	{
		ShowAnnotations = 1,
		ShowAnnotationsAndPopups = 2,
	}
	public enum TiffBitonalCompressionType
	{
		G3 = 1,
		G4 = 2,
	}
	public enum FaxVerticalResolution
	{
		Standard = 1,
		High = 2,
	}
}
namespace TalvoDor.Pdf
{
	public enum XfaType
	{
		NoXfa = 0,
		// Failure value of the native getter (Document.Xfa).
		Undefined = -1,
		XfaNeedsRendering = 1,
		XfaRendered = 2,
	}
	public enum MdpPermissions
	{
		NoChanges = 1,
		FormFilling = 2,
		Annotate = 3,
	}
	/// <summary>
	/// All (0xF3C) is the OR of every other member: 0x4|0x8|0x10|0x20 gives 0x3C, and
	/// 0x100|0x200|0x400|0x800 gives 0xF00. Bits 0, 1, 6 and 7 belong to no member.
	/// </summary>
	[Flags]
	public enum Permission
	{
		None = 0x0,
		Print = 0x4,
		Modify = 0x8,
		Copy = 0x10,
		Annotate = 0x20,
		FillForms = 0x100,
		SupportDisabilities = 0x200,
		Assemble = 0x400,
		DigitalPrint = 0x800,
		All = 0xF3C,
	}
}
namespace TalvoDor.SignatureValidation.Profiles
{
	public enum RevocationCheckPolicy
	{
		Required = 1,
		Supported = 2,
		Optional = 3,
		NoCheck = 4,
	}
}
namespace TalvoDor.SignatureValidation
{
	/// <summary>
	/// The values are single bits that can be combined. ProofOfExistence | SignatureTime gives 5.
	/// </summary>
	[Flags]
	public enum TimeSource
	{
		ProofOfExistence = 1,
		ExpiredTimeStamp = 2,
		SignatureTime = 4,
	}
	/// <summary>
	/// The low bits 0x1 to 0x8 and the bits 0x100 to 0x400 are separate ranges. Bits 0x10 to 0x80
	/// are unused.
	/// </summary>
	[Flags]
	public enum DataSource
	{
		EmbedInSignature = 1,
		EmbedInDocument = 2,
		Download = 4,
		System = 8,
		Aatl = 0x100,
		Eutl = 0x200,
		CustomTrustList = 0x400,
	}
	public enum SignatureSelector
	{
		Latest = 1,
		All = 2,
	}
	public enum Indication
	{
		Valid = 1,
		Invalid = 2,
		Indeterminate = 3,
	}
	/// <summary>
	/// This is not a bit set. The codes 1 to 22 run consecutively, then 0x200 to 0x204 form a
	/// second block, and Generic stands alone at 0x400.
	/// </summary>
	public enum SubIndication
	{
		Revoked = 1,
		HashFailure = 2,
		SigCryptoFailure = 3,
		SigConstraintsFailure = 4,
		ChainConstraintsFailure = 5,
		CryptoConstraintsFailure = 6,
		Expired = 7,
		NotYetValid = 8,
		FormatFailure = 9,
		PolicyProcessingError = 10,
		UnknownCommitmentType = 11,
		TimestampOrderFailure = 12,
		NoSignerCertificateFound = 13,
		NoCertificateChainFound = 14,
		RevokedNoPoe = 15,
		RevokedCaNoPoe = 16,
		OutOfBoundsNoPoe = 17,
		CryptoConstraintsFailureNoPoe = 18,
		NoPoe = 19,
		TryLater = 20,
		NoPolicy = 21,
		SignedDataNotFound = 22,
		IncompleteCertificateChain = 0x200,
		CertificateNoRevocationInformation = 0x201,
		MissingRevocationInformation = 0x202,
		ExpiredNoRevocationInformation = 0x203,
		Untrusted = 0x204,
		Generic = 0x400,
	}
}
namespace TalvoDor.Internal
{
	/// <summary>
	/// Each delegate can be turned into or created from a native function pointer using the stdcall
	/// convention. The handle is passed through as a raw IntPtr.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal delegate long __GetLength(IntPtr handle);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal delegate UIntPtr __Read(IntPtr handle, IntPtr buffer, UIntPtr bufferSize);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal delegate void __Release(IntPtr handle);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal delegate int __Seek(IntPtr handle, long position);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal delegate long __Tell(IntPtr handle);
	/// <summary>
	/// SizeParamIndex=2 tells the marshaler to use bufferSize as the element count when it turns
	/// the native pointer into the managed byte[]. An implementation therefore receives an array
	/// whose length equals bufferSize.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	internal delegate UIntPtr __Write(IntPtr handle, [MarshalAs(UnmanagedType.LPArray,SizeParamIndex=2)] byte[] buffer, UIntPtr bufferSize);
}
