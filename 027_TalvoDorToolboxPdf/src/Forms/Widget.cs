/*
 * Wraps one native widget annotation of a form field. It reads the bounding box and the hidden,
 * locked and no-print flags, and writes the hidden and locked flags. Each accessor is a single
 * native call whose failure return is routed to NativeBase.ThrowLastError.
 */
using System;
using System.Runtime.InteropServices;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Forms
{
	/// <summary>
	/// Represents a widget annotation of a form field.
	/// </summary>
	public class Widget : NativeObject
	{
		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_Widget_GetBoundingBox(IntPtr handle, ref Rectangle boundingBox);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_Widget_GetHidden(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_Widget_SetHidden(IntPtr handle, bool hidden);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_Widget_GetLocked(IntPtr handle);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_Widget_SetLocked(IntPtr handle, bool locked);

		[DllImport(@"TalvoDor_Toolbox", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern bool PtxPdfForms_Widget_GetNoPrint(IntPtr handle);

		internal Widget(IntPtr handle)
			: base(handle)
		{
		}

		internal static Widget CreateDynamicObject(IntPtr handle)
		{
			return new Widget(handle);
		}

		/// <summary>
		/// Returns the bounding box of the widget.
		/// Note that the rectangle is always normalized.
		/// </summary>
		public Rectangle BoundingBox
		{
			get
			{
				var boundingBoxTmp = default(Rectangle);
				// A zeroed Rectangle is handed to native code by reference to be filled; false
				// from the call goes to ThrowLastError.
				if (!PtxPdfForms_Widget_GetBoundingBox(Handle, ref boundingBoxTmp))
				{
					NativeBase.ThrowLastError();
				}

				return boundingBoxTmp;
			}
		}

		/// <summary>
		/// Gets or sets the hidden flag for the annotation widget.
		/// </summary>
		public bool Hidden
		{
			get
			{
				// False is both a possible flag value and the failure signal, so it is passed to
				// ThrowLastError with returnsNull: true and then returned as is if that call comes
				// back. The same pattern holds for Locked and NoPrint.
				bool ret = PtxPdfForms_Widget_GetHidden(Handle);
				if (!ret)
				{
					NativeBase.ThrowLastError(returnsNull: true);
				}

				return ret;
			}

			set
			{
				// In the setter the bool return only reports success, so false goes to the plain
				// ThrowLastError.
				if (!PtxPdfForms_Widget_SetHidden(Handle, value))
				{
					NativeBase.ThrowLastError();
				}
			}
		}

		/// <summary>
		/// Gets or sets the locked flag for the annotation widget.
		/// </summary>
		public bool Locked
		{
			get
			{
				bool ret = PtxPdfForms_Widget_GetLocked(Handle);
				if (!ret)
				{
					NativeBase.ThrowLastError(returnsNull: true);
				}

				return ret;
			}

			set
			{
				if (!PtxPdfForms_Widget_SetLocked(Handle, value))
				{
					NativeBase.ThrowLastError();
				}
			}
		}

		/// <summary>
		/// Gets the no-print flag for the annotation widget.
		/// </summary>
		public bool NoPrint
		{
			get
			{
				// Read-only: no setter is exposed for this flag, and false is handled the same way
				// as in Hidden.
				bool ret = PtxPdfForms_Widget_GetNoPrint(Handle);
				if (!ret)
				{
					NativeBase.ThrowLastError(returnsNull: true);
				}

				return ret;
			}
		}
	}
}
