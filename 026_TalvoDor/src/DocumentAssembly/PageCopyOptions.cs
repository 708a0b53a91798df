using System;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.DocumentAssembly
{
	/// <summary>
	/// The options for page copy.
	/// </summary>
	public class PageCopyOptions : NativeObject
	{
		/// <summary>
		/// Gets or sets the strategy for copying links.
		/// </summary>
		/// <value>
		/// The strategy for copying links.
		/// </value>
		public CopyStrategy Links
		{
			// A zero from the native getter is treated as a possible failure and passed to
			// NativeBase.ThrowLastError. The value is returned only if that call does not throw.
			// The same pattern repeats in every enum getter of this class.
			get {
				var links = TalvoDorDocumentAssembly_PageCopyOptions_GetLinks(Handle);
				if (links == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return links;
			}
			set
			{
				// The native setter reports success as true. On false, the pending native error is
				// raised through NativeBase.ThrowLastError, so an invalid value surfaces here
				// rather than at copy time.
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetLinks(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets the strategy for copying form fields.
		/// </summary>
		/// <value>
		/// The strategy for copying form fields.
		/// </value>
		public CopyStrategy FormFields
		{
			// Zero is the failure sentinel here too, so a strategy whose underlying value is zero
			// cannot be told apart from an error without consulting the native last-error state.
			get {
				var formFields = TalvoDorDocumentAssembly_PageCopyOptions_GetFormFields(Handle);
				if (formFields == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return formFields;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetFormFields(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets the strategy for copying signed signatures.
		/// </summary>
		/// <value>
		/// The strategy for copying signed signatures.
		/// </value>
		public RemovalStrategy SignedSignatures
		{
			// Unlike the other strategies, this one uses RemovalStrategy, and it is marshalled
			// through a native function typed with that enum.
			get {
				var signedSignatures = TalvoDorDocumentAssembly_PageCopyOptions_GetSignedSignatures(Handle);
				if (signedSignatures == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return signedSignatures;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetSignedSignatures(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets the strategy for copying unsigned signatures.
		/// </summary>
		/// <value>
		/// The strategy for copying unsigned signatures.
		/// </value>
		public CopyStrategy UnsignedSignatures
		{
			get {
				var unsignedSignatures = TalvoDorDocumentAssembly_PageCopyOptions_GetUnsignedSignatures(Handle);
				if (unsignedSignatures == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return unsignedSignatures;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetUnsignedSignatures(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets the strategy for copying annotations.
		/// </summary>
		/// <value>
		/// The strategy for copying annotations.
		/// </value>
		public CopyStrategy Annotations
		{
			get {
				var annotations = TalvoDorDocumentAssembly_PageCopyOptions_GetAnnotations(Handle);
				if (annotations == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return annotations;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetAnnotations(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to copy outline items.
		/// </summary>
		/// <value>
		///   <c>true</c> to copy outline items; otherwise, <c>false</c>.
		/// </value>
		public bool CopyOutlineItems
		{
			// For boolean options the native getter has only true and false to return. A false
			// result is therefore handed to NativeBase.ThrowLastError, which decides from the
			// native error state whether anything is raised.
			get {
				var copyOutlineItems = TalvoDorDocumentAssembly_PageCopyOptions_GetCopyOutlineItems(Handle);
				if (!copyOutlineItems) {
					NativeBase.ThrowLastError(true); // getter
				}
				return copyOutlineItems;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetCopyOutlineItems(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to copy associated files.
		/// </summary>
		/// <value>
		///   <c>true</c> to copy associated files; otherwise, <c>false</c>.
		/// </value>
		public bool CopyAssociatedFiles
		{
			get {
				var copyAssociatedFiles = TalvoDorDocumentAssembly_PageCopyOptions_GetCopyAssociatedFiles(Handle);
				if (!copyAssociatedFiles) {
					NativeBase.ThrowLastError(true); // getter
				}
				return copyAssociatedFiles;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetCopyAssociatedFiles(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to copy logical structure.
		/// </summary>
		/// <value>
		///   <c>true</c> to copy logical structure; otherwise, <c>false</c>.
		/// </value>
		public bool CopyLogicalStructure
		{
			get {
				var copyLogicalStructure = TalvoDorDocumentAssembly_PageCopyOptions_GetCopyLogicalStructure(Handle);
				if (!copyLogicalStructure) {
					NativeBase.ThrowLastError(true); // getter
				}
				return copyLogicalStructure;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetCopyLogicalStructure(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets the name conflict resolution for form fields.
		/// </summary>
		/// <value>
		/// The name conflict resolution for form fields.
		/// </value>
		public NameConflictResolution FormFieldConflictResolution
		{
			// The resolution applies when copied form fields clash by name with fields already in
			// the target. Zero is again the failure sentinel.
			get {
				var formFieldConflictResolution = TalvoDorDocumentAssembly_PageCopyOptions_GetFormFieldConflictResolution(Handle);
				if (formFieldConflictResolution == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return formFieldConflictResolution;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetFormFieldConflictResolution(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets the strategy for copying named destinations.
		/// </summary>
		/// <value>
		/// The strategy for copying named destinations.
		/// </value>
		public NamedDestinationCopyStrategy NamedDestinations
		{
			get {
				var namedDestinations = TalvoDorDocumentAssembly_PageCopyOptions_GetNamedDestinations(Handle);
				if (namedDestinations == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return namedDestinations;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetNamedDestinations(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether to optimize resources.
		/// </summary>
		/// <value>
		///   <c>true</c> to optimize resources; otherwise, <c>false</c>.
		/// </value>
		public bool OptimizeResources
		{
			get {
				var optimizeResources = TalvoDorDocumentAssembly_PageCopyOptions_GetOptimizeResources(Handle);
				if (!optimizeResources) {
					NativeBase.ThrowLastError(true); // getter
				}
				return optimizeResources;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetOptimizeResources(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		/// <summary>
		/// Gets or sets the page rotation.
		/// </summary>
		/// <value>
		/// The page rotation.
		/// </value>
		public PageRotation PageRotation
		{
			// The rotation is read back as the native enum value. Zero triggers the last-error
			// check before the value is returned.
			get {
				var pageRotation = TalvoDorDocumentAssembly_PageCopyOptions_GetPageRotation(Handle);
				if (pageRotation == 0) {
					NativeBase.ThrowLastError(true); // getter
				}
				return pageRotation;
			}
			set
			{
				if (!TalvoDorDocumentAssembly_PageCopyOptions_SetPageRotation(Handle, value)) {
					NativeBase.ThrowLastError(false); // setter
				}
			}
		}
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PageCopyOptions"/> class.
		/// </summary>
		public PageCopyOptions(): this(NewHelper()) {}

		#endregion

		#region Internal

		/// <summary>
		/// The static constructor runs NativeBase.Init before any native entry point of this type
		/// is used, including those called from NewHelper in the public constructor.
		/// </summary>
		static PageCopyOptions()
		{
			NativeBase.Init();
		}

		/// <summary>
		/// Wraps an existing native handle. Ownership passes to the NativeObject base.
		/// </summary>
		internal PageCopyOptions(IntPtr handle): base(handle) {}

		/// <summary>
		/// Factory used when native calls hand back a handle of this type.
		/// </summary>
		internal static PageCopyOptions CreateDynamicObject(IntPtr handle)
		{
			return new PageCopyOptions(handle);
		}

		/// <summary>
		/// The native object is created before the base constructor runs, so a failed creation
		/// throws before a managed wrapper exists around a zero handle.
		/// </summary>
		private static IntPtr NewHelper()
		{
			var handle = TalvoDorDocumentAssembly_PageCopyOptions_New();
			if (handle == IntPtr.Zero) {
				NativeBase.ThrowLastError(false); // constructor
			}
			return handle;
		}

		/// <summary>
		/// Every import uses StdCall and Unicode to match the native library's exported signatures.
		/// Changing either would corrupt the call stack or the strings.
		/// </summary>
		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern CopyStrategy TalvoDorDocumentAssembly_PageCopyOptions_GetLinks(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetLinks(IntPtr handle, CopyStrategy links);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern CopyStrategy TalvoDorDocumentAssembly_PageCopyOptions_GetFormFields(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetFormFields(IntPtr handle, CopyStrategy formFields);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern RemovalStrategy TalvoDorDocumentAssembly_PageCopyOptions_GetSignedSignatures(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetSignedSignatures(IntPtr handle, RemovalStrategy signedSignatures);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern CopyStrategy TalvoDorDocumentAssembly_PageCopyOptions_GetUnsignedSignatures(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetUnsignedSignatures(IntPtr handle, CopyStrategy unsignedSignatures);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern CopyStrategy TalvoDorDocumentAssembly_PageCopyOptions_GetAnnotations(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetAnnotations(IntPtr handle, CopyStrategy annotations);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_GetCopyOutlineItems(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetCopyOutlineItems(IntPtr handle, Boolean copyOutlineItems);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_GetCopyAssociatedFiles(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetCopyAssociatedFiles(IntPtr handle, Boolean copyAssociatedFiles);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_GetCopyLogicalStructure(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetCopyLogicalStructure(IntPtr handle, Boolean copyLogicalStructure);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern NameConflictResolution TalvoDorDocumentAssembly_PageCopyOptions_GetFormFieldConflictResolution(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetFormFieldConflictResolution(IntPtr handle, NameConflictResolution formFieldConflictResolution);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern NamedDestinationCopyStrategy TalvoDorDocumentAssembly_PageCopyOptions_GetNamedDestinations(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetNamedDestinations(IntPtr handle, NamedDestinationCopyStrategy namedDestinations);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_GetOptimizeResources(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetOptimizeResources(IntPtr handle, Boolean optimizeResources);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern PageRotation TalvoDorDocumentAssembly_PageCopyOptions_GetPageRotation(IntPtr handle);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern Boolean TalvoDorDocumentAssembly_PageCopyOptions_SetPageRotation(IntPtr handle, PageRotation pageRotation);

		[DllImport(Constants.DllName, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
		private static extern IntPtr TalvoDorDocumentAssembly_PageCopyOptions_New();

		#endregion
	}
}
