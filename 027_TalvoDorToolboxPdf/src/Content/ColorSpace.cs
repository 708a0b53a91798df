using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
	/// <summary>
	/// The abstract base class for symbolic color spaces.
	/// </summary>
	public abstract class ColorSpace : NativeObject
	{
		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int PtxPdfContent_ColorSpace_GetComponentCount(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfContent_ColorSpace_CreateProcessColorSpace(IntPtr targetDocument, ProcessColorSpaceType type);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern IntPtr PtxPdfContent_ColorSpace_Copy(IntPtr targetDocument, IntPtr colorSpace);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int PtxPdfContent_ColorSpace_GetType(IntPtr handle);

		internal ColorSpace(IntPtr handle)
			: base(handle)
		{
		}

		internal static new ColorSpace CreateDynamicObject(IntPtr handle)
		{
			// Native type codes 1 to 10 map to the concrete color space classes; any other code
			// yields null, so callers may get null back from Create and Copy.
			switch (PtxPdfContent_ColorSpace_GetType(handle))
			{
				case 1:
					return new DeviceGrayColorSpace(handle);

				case 2:
					return new DeviceRgbColorSpace(handle);

				case 3:
					return new DeviceCmykColorSpace(handle);

				case 4:
					return new CalibratedGrayColorSpace(handle);

				case 5:
					return new CalibratedRgbColorSpace(handle);

				case 6:
					return new LabColorSpace(handle);

				case 7:
					return new IccBasedColorSpace(handle);

				case 8:
					return new IndexedColorSpace(handle);

				case 9:
					return new SeparationColorSpace(handle);

				case 10:
					return new NChannelColorSpace(handle);

				default:
					return null;
			}
		}

		/// <summary>
		/// Gets the number of color components.
		/// </summary>
		public int ComponentCount
		{
			get
			{
				int retNonNullable = PtxPdfContent_ColorSpace_GetComponentCount(Handle);
				// Zero components is not a valid result and is used as the failure signal.
				if (retNonNullable == 0)
				{
					NativeBase.ThrowLastError(returnsNull: true);
				}

				return retNonNullable;
			}
		}

		/// <summary>
		/// Creates the specified process color space.
		/// </summary>
		/// <param name="targetDocument">The target document.</param>
		/// <param name="type">The type.</param>
		/// <returns>The created process color space.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="targetDocument"/> is <c>null</c>.</exception>
		public static ColorSpace CreateProcessColorSpace(Document targetDocument, ProcessColorSpaceType type)
		{
			if (targetDocument == null)
			{
				throw new ArgumentNullException(nameof(targetDocument));
			}

			// Static entry points call Init first because they can run before any native object
			// exists.
			NativeBase.Init();
			IntPtr ret = PtxPdfContent_ColorSpace_CreateProcessColorSpace(targetDocument.Handle, type);
			if (ret == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}

			return CreateDynamicObject(ret);
		}

		/// <summary>
		/// Copies the specified color space to the target document.
		/// </summary>
		/// <param name="targetDocument">The target document.</param>
		/// <param name="colorSpace">The color space.</param>
		/// <returns>The copied color space.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="targetDocument"/> is <c>null</c>.</para>
		/// <para>- or -</para>
		/// <para><paramref name="colorSpace"/> is <c>null</c>.</para>
		/// </exception>
		public static ColorSpace Copy(Document targetDocument, ColorSpace colorSpace)
		{
			if (targetDocument == null)
			{
				throw new ArgumentNullException(nameof(targetDocument));
			}

			if (colorSpace == null)
			{
				throw new ArgumentNullException(nameof(colorSpace));
			}

			NativeBase.Init();
			// The result belongs to targetDocument; the source color space is left unchanged.
			IntPtr ret = PtxPdfContent_ColorSpace_Copy(targetDocument.Handle, colorSpace.Handle);
			if (ret == IntPtr.Zero)
			{
				NativeBase.ThrowLastError();
			}

			return CreateDynamicObject(ret);
		}
	}
}
