/*
 * Wraps the native text field API of a PDF form, exposing the field text, alignment and font size
 * as properties. Each property makes one or two native calls and passes a failed return to
 * NativeBase.ThrowLastError. CreateDynamicObject picks the concrete subclass from a native type
 * code. Getters whose failure return overlaps a possible result use the returnsNull: true form of
 * that call.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Geometry;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
	/// <summary>
	/// The abstract base class for: <see cref="GeneralTextField"/> and <see cref="CombTextField"/>.
	/// </summary>
	public abstract class TextField : Field
	{
		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern UIntPtr PtxPdfForms_TextField_GetTextW(IntPtr handle, StringBuilder textBuffer, UIntPtr textSize);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_TextField_SetTextW(IntPtr handle, [In, MarshalAs(UnmanagedType.LPWStr)] string text);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern HorizontalAlignment PtxPdfForms_TextField_GetAlignment(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_TextField_SetAlignment(IntPtr handle, HorizontalAlignment alignment);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_TextField_GetFontSize(IntPtr handle, ref double retNullable);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_TextField_SetFontSize(IntPtr handle, [In] double[] fontSize);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int PtxPdfForms_TextField_GetType(IntPtr handle);

		internal TextField(IntPtr handle)
			: base(handle)
		{
		}

		internal static new TextField CreateDynamicObject(IntPtr handle)
		{
			// Native code 1 gives a GeneralTextField and 2 a CombTextField; any other code returns
			// null.
			switch (PtxPdfForms_TextField_GetType(handle))
			{
				case 1:
					return new GeneralTextField(handle);

				case 2:
					return new CombTextField(handle);

				default:
					return null;
			}
		}

		/// <summary>
		/// Gets or sets the inner text of the field.
		/// </summary>
		public string Text
		{
			get
			{
				// The first call passes no buffer and a size of zero to learn how large the text
				// is. A zero answer yields null once ThrowLastError with returnsNull: true has
				// returned.
				UIntPtr size = PtxPdfForms_TextField_GetTextW(Handle, null, UIntPtr.Zero);
				if (size == UIntPtr.Zero)
				{
					NativeBase.ThrowLastError(returnsNull: true);
					return null;
				}

				// The second call fills a builder sized from the first answer. For example, a
				// reported size of 6 gives a capacity of 6, and that same 6 is passed back as the
				// buffer size.
				StringBuilder sb = new StringBuilder((int)size.ToUInt32());
				PtxPdfForms_TextField_GetTextW(Handle, sb, size);
				return sb.ToString();
			}

			set
			{
				if (!PtxPdfForms_TextField_SetTextW(Handle, value))
				{
					NativeBase.ThrowLastError();
				}
			}
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the inner text.
		/// </summary>
		public HorizontalAlignment Alignment
		{
			get
			{
				HorizontalAlignment retNonNullable = PtxPdfForms_TextField_GetAlignment(Handle);
				if (retNonNullable == (HorizontalAlignment)0)
				{
					NativeBase.ThrowLastError(returnsNull: true);
				}

				return retNonNullable;
			}

			set
			{
				if (!PtxPdfForms_TextField_SetAlignment(Handle, value))
				{
					NativeBase.ThrowLastError();
				}
			}
		}

		/// <summary>
		/// Gets or sets the default appearance font size for the form field.
		/// Note that a font size of zero indicates autosize.
		/// Set to <c>null</c> to clear this setting.
		/// </summary>
		public double? FontSize
		{
			get
			{
				var retTempStruct = default(double);
				// The native getter writes the size into a local through a reference. False is
				// passed to ThrowLastError with returnsNull: true, and the getter returns null if
				// that call comes back.
				bool rc = PtxPdfForms_TextField_GetFontSize(Handle, ref retTempStruct);
				if (!rc)
				{
					NativeBase.ThrowLastError(returnsNull: true);
					return null;
				}

				return new double?(retTempStruct);
			}

			set
			{
				// The native setter takes a double array, so the nullable value, including the
				// null that clears the setting, is converted with NativeObject.NullableToArray
				// first.
				if (!PtxPdfForms_TextField_SetFontSize(Handle, NativeObject.NullableToArray(value)))
				{
					NativeBase.ThrowLastError();
				}
			}
		}
	}
}
