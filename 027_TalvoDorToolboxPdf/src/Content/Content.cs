using System;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
	/// <summary>
	/// Represents the content of a PDF page.
	/// </summary>
	public class Content : NativeObject
	{
		internal Content(IntPtr handle)
			: base(handle)
		{
		}

		/// <summary>
		/// The content handle is wrapped without a type check; Content has no subclasses.
		/// </summary>
		internal static Content CreateDynamicObject(IntPtr handle)
		{
			return new Content(handle);
		}
	}
}
