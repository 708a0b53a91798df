/*
 * Wraps a native page content element behind a handle and turns each native handle into the
 * matching managed subclass by asking the native library for its type code. The bounding box and
 * transform are read by letting native code fill a zeroed struct through a reference. A false or
 * zero return from native code is handed to NativeBase.ThrowLastError. Copy and the content
 * extractor both pass their raw handles to CreateDynamicObject, so a new element kind only reaches
 * callers once it has a case in that switch.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
	/// <summary>
	/// The abstract base class of the concrete content elements like <see cref="TextElement"/>, <see cref="PathElement"/> and <see cref="GroupElement"/>.
	/// </summary>
	public abstract class ContentElement : NativeObject
	{
		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfContent_ContentElement_GetBoundingBox(IntPtr handle, ref Rectangle boundingBox);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfContent_ContentElement_GetTransform(IntPtr handle, ref AffineTransform transform);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfContent_ContentElement_SetTransform(IntPtr handle, in AffineTransform transform);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfContent_ContentElement_GetOcm(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfContent_ContentElement_Copy(IntPtr targetDocument, IntPtr contentElement);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int PtxPdfContent_ContentElement_GetType(IntPtr handle);

		internal ContentElement(IntPtr handle)
			: base(handle)
		{
		}

		/// <summary>
		/// Chooses the wrapper class from the native type code: for example, a handle whose code is
		/// 3 becomes a PathElement. A code outside 1 to 6 yields null rather than an exception, so
		/// callers that pass the result on can receive null.
		/// </summary>
		internal static new ContentElement CreateDynamicObject(IntPtr handle)
		{
			switch (PtxPdfContent_ContentElement_GetType(handle))
			{
				case 1:
					return new TextElement(handle);

				case 2:
					return new GroupElement(handle);

				case 3:
					return new PathElement(handle);

				case 4:
					return new ImageElement(handle);

				case 5:
					return new ImageMaskElement(handle);

				case 6:
					return new ShadingElement(handle);

				default:
					return null;
			}
		}

		/// <summary>
		/// Gets the bounding box.
		/// </summary>
		public Rectangle BoundingBox
		{
			get
			{
				// Starts from a zeroed Rectangle that the native call overwrites through the
				// reference. A false return goes to NativeBase.ThrowLastError before the value is
				// returned.
				var boundingBoxTmp = default(Rectangle);
				if (!PtxPdfContent_ContentElement_GetBoundingBox(Handle, ref boundingBoxTmp))
				{
					NativeBase.ThrowLastError();
				}

				return boundingBoxTmp;
			}
		}

		/// <summary>
		/// Gets or sets the transform.
		/// </summary>
		public AffineTransform Transform
		{
			get
			{
				var transformTmp = default(AffineTransform);
				if (!PtxPdfContent_ContentElement_GetTransform(Handle, ref transformTmp))
				{
					NativeBase.ThrowLastError();
				}

				return transformTmp;
			}

			set
			{
				// The new transform is passed with in, as a read-only reference, and only the bool
				// result tells whether the native side accepted it.
				if (!PtxPdfContent_ContentElement_SetTransform(Handle, value))
				{
					NativeBase.ThrowLastError();
				}
			}
		}

		/// <summary>
		/// Gets the optional content membership.
		/// </summary>
		public OptionalContentMembership Ocm
		{
			get
			{
				// A zero handle is the failure signal here; any other handle is wrapped in a new
				// OptionalContentMembership object.
				IntPtr ret = PtxPdfContent_ContentElement_GetOcm(Handle);
				if (ret == IntPtr.Zero)
				{
					NativeBase.ThrowLastError();
				}

				return OptionalContentMembership.CreateDynamicObject(ret);
			}
		}

		/// <summary>
		/// Copies the specified content element to the target document.
		/// </summary>
		/// <param name="targetDocument">The target document.</param>
		/// <param name="contentElement">The content element.</param>
		/// <returns>The copied content element.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="targetDocument"/> is <c>null</c>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="contentElement"/> is <c>null</c>.</para>
		/// </exception>
		public static ContentElement Copy(Document targetDocument, ContentElement contentElement)
		{
			if (targetDocument == null)
			{
				throw new ArgumentNullException(nameof(targetDocument));
			}

			if (contentElement == null)
			{
				throw new ArgumentNullException(nameof(contentElement));
			}

			// Both arguments are checked before NativeBase.Init and the native copy, so a null
			// argument fails with ArgumentNullException without any native call. The returned
			// handle is typed through CreateDynamicObject like any other element.
			NativeBase.Init();
			IntPtr ret = PtxPdfContent_ContentElement_Copy(targetDocument.Handle, contentElement.Handle);
			if (ret == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}

			return CreateDynamicObject(ret);
		}
	}
}
