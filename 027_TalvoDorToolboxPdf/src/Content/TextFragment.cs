/*
 * Exposes a native text fragment as a read-only view of its text-state values and as a list of
 * glyphs. Each text-state value is fetched through P/Invoke on the wrapped Handle at the moment it
 * is read. Scalar getters compare the native result with a sentinel (0.0, -1.0, UNKNOWN or a zero
 * pointer) and pass that case to NativeBase.ThrowLastError. The list side keeps no copy: Count,
 * the indexer, IndexOf, Remove, CopyTo and the nested enumerator all query native code each time,
 * and every element access creates a fresh Glyph wrapper. Add, Clear, Insert and the indexer
 * setter throw NotSupportedException, so removal is the only way to change the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;

namespace TalvoDor.Toolbox.Pdf.Content
{
    public class TextFragment : NativeObject, IList<Glyph>
    {
        #region PINVOKE

        /// <summary>
        /// Each import below takes the fragment handle first; the bool-returning ones report
        /// failure with false, and the others with a sentinel return value that the matching member
        /// checks.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextFragment_GetBoundingBox(IntPtr handle, ref Rectangle boundingBox);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextFragment_GetTransform(IntPtr handle, ref AffineTransform transform);

        /// <summary>
        /// Text calls this twice: once with a null buffer and zero size to learn the size, then
        /// with a buffer of that size to receive the characters.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern UIntPtr PtxPdfContent_TextFragment_GetTextW(IntPtr handle, StringBuilder textBuffer,
            UIntPtr textSize);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_TextFragment_GetStroke(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_TextFragment_GetFill(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_TextFragment_GetFontSize(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_TextFragment_GetCharacterSpacing(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_TextFragment_GetWordSpacing(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_TextFragment_GetHorizontalScaling(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern double PtxPdfContent_TextFragment_GetRise(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern WritingMode PtxPdfContent_TextFragment_GetWritingMode(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_TextFragment_GetFont(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr PtxPdfContent_TextFragment_Get(IntPtr handle, Int32 index);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int32 PtxPdfContent_TextFragment_GetCount(IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_TextFragment_Remove(IntPtr handle, Int32 index);

        #endregion

        /// <summary>
        /// Stores the handle through the NativeObject base without validating it; because the
        /// constructor is internal, wrappers can only be created inside this assembly, here through
        /// CreateDynamicObject.
        /// </summary>
        internal TextFragment(IntPtr handle) : base(handle) { }

        /// <summary>
        /// Internal helper.
        /// </summary>
        internal static TextFragment CreateDynamicObject(IntPtr handle)
        {
            return new TextFragment(handle);
        }

        public Rectangle BoundingBox
        {
            get
            {
                // The struct is filled in place through the ref parameter; if the native call
                // reports false, ThrowLastError(false) is called before the rectangle is returned.
                Rectangle rect = new Rectangle();
                if (!PtxPdfContent_TextFragment_GetBoundingBox(Handle, ref rect))
                    NativeBase.ThrowLastError(false);
                return rect;
            }
        }

        public AffineTransform Transform
        {
            get
            {
                AffineTransform transform = new AffineTransform();
                if (!PtxPdfContent_TextFragment_GetTransform(Handle, ref transform))
                    NativeBase.ThrowLastError(false);
                return transform;
            }
        }

        public string Text
        {
            get
            {
                // Size query: a null StringBuilder and a zero size ask the native side only for
                // the length it needs. A zero result is treated as failure, and if
                // ThrowLastError(true) returns, the property yields null.
                UIntPtr size = PtxPdfContent_TextFragment_GetTextW(Handle, null, UIntPtr.Zero);
                if (UIntPtr.Zero == size)
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                // Example: a reported size of 12 gives a builder with capacity 12, and the second
                // call copies the text into it.
                StringBuilder builder = new StringBuilder((int)size.ToUInt32());
                PtxPdfContent_TextFragment_GetTextW(Handle, builder, size);
                return builder.ToString();
            }
        }

        public Stroke Stroke
        {
            get
            {
                // A zero pointer is passed to ThrowLastError(true); if that call returns, the
                // property yields null instead of a Stroke wrapper.
                IntPtr strokePtr = PtxPdfContent_TextFragment_GetStroke(Handle);
                if (strokePtr == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);
                return (IntPtr.Zero == strokePtr) ? null : Stroke.CreateDynamicObject(strokePtr);
            }
        }

        public Fill Fill
        {
            get
            {
                // Same zero-pointer handling as Stroke: null is returned when ThrowLastError(true)
                // does not throw.
                IntPtr fillPtr = PtxPdfContent_TextFragment_GetFill(Handle);
                if (fillPtr == IntPtr.Zero)
                    NativeBase.ThrowLastError(true);
                return (IntPtr.Zero == fillPtr) ? null : Fill.CreateDynamicObject(fillPtr);
            }
        }

        public double FontSize
        {
            get
            {
                // 0.0 is the failure sentinel for font size, so a size of exactly zero is also
                // routed to ThrowLastError(true) before it is returned.
                double fontSize = PtxPdfContent_TextFragment_GetFontSize(Handle);
                if (0.0 == fontSize)
                    NativeBase.ThrowLastError(true);
                return fontSize;
            }
        }

        public double CharacterSpacing
        {
            get
            {
                // Here the sentinel is -1.0 rather than 0.0, so zero spacing passes straight
                // through while a real spacing of exactly -1.0 is also sent to
                // ThrowLastError(true).
                double characterSpacing = PtxPdfContent_TextFragment_GetCharacterSpacing(Handle);
                if (-1.0 == characterSpacing)
                    NativeBase.ThrowLastError(true);
                return characterSpacing;
            }
        }

        public double WordSpacing
        {
            get
            {
                double wordSpacing = PtxPdfContent_TextFragment_GetWordSpacing(Handle);
                if (-1.0 == wordSpacing)
                    NativeBase.ThrowLastError(true);
                return wordSpacing;
            }
        }

        public double HorizontalScaling
        {
            get
            {
                // Like FontSize, a scaling of exactly 0.0 is the failure signal.
                double horizontalScaling = PtxPdfContent_TextFragment_GetHorizontalScaling(Handle);
                if (0.0 == horizontalScaling)
                    NativeBase.ThrowLastError(true);
                return horizontalScaling;
            }
        }

        public double Rise
        {
            get
            {
                // Uses the same -1.0 sentinel as the spacing getters.
                double rise = PtxPdfContent_TextFragment_GetRise(Handle);
                if (-1.0 == rise)
                    NativeBase.ThrowLastError(true);
                return rise;
            }
        }

        public WritingMode WritingMode
        {
            get
            {
                WritingMode mode = PtxPdfContent_TextFragment_GetWritingMode(Handle);
                // UNKNOWN doubles as the error signal; if ThrowLastError(true) returns, UNKNOWN is
                // handed back to the caller.
                if (WritingMode.UNKNOWN == mode)
                    NativeBase.ThrowLastError(true);
                return mode;
            }
        }

        public Font Font
        {
            get
            {
                // A zero pointer is reported through ThrowLastError(false), and a new Font wrapper
                // is created from whatever pointer was returned.
                IntPtr fontPtr = PtxPdfContent_TextFragment_GetFont(Handle);
                if (fontPtr == IntPtr.Zero)
                    NativeBase.ThrowLastError(false);
                return Font.CreateDynamicObject(fontPtr);
            }
        }

        public IEnumerator<Glyph> GetEnumerator()
        {
            // The enumerator reads through this list's Count and indexer on every step instead of
            // taking a snapshot.
            return new NativeListEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection<Glyph>.Add(Glyph item)
        {
            // Explicit interface implementation keeps Add off the public TextFragment surface, so
            // it is reachable only through ICollection<Glyph>.
            throw new NotSupportedException("Add is not implemented for this list.");
        }

        void ICollection<Glyph>.Clear()
        {
            throw new NotSupportedException("Clear is not implemented for this list.");
        }

        public bool Contains(Glyph item)
        {
            // This is a linear search through IndexOf, so one call may fetch every glyph from
            // native code.
            return IndexOf(item) != -1;
        }

        public void CopyTo(Glyph[] array, int arrayIndex)
        {
            if (array == null)
                throw new ArgumentNullException(nameof(array));

            if (arrayIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(arrayIndex), "arrayIndex can not be less than zero.");

            // Example: an array of length 5 with arrayIndex 2 and Count 4 needs slots 2 to 5, so 2
            // + 4 > 5 throws before anything is copied.
            if (arrayIndex + Count > array.Length)
                throw new ArgumentException(
                    "The number of elements in the list exceeds the size of the array.");

            int index = arrayIndex;
            // Count is read again from native code on each iteration, and each this[i] creates a
            // new Glyph wrapper.
            for (int i = 0; i < Count; i++)
                array[index++] = this[i];
        }

        public bool Remove(Glyph item)
        {
            // Removal needs a position, so the glyph is first located with IndexOf; a glyph that
            // is not found returns false without calling the native remove.
            int index = IndexOf(item);
            if (-1 == index)
                return false;
            if (!PtxPdfContent_TextFragment_Remove(Handle, index))
                NativeBase.ThrowLastError(false);
            return true;
        }

        public int Count
        {
            get
            {
                // -1 marks failure, while 0 is an ordinary empty count.
                int count = PtxPdfContent_TextFragment_GetCount(Handle);
                if (-1 == count)
                    NativeBase.ThrowLastError(false);
                return count;
            }
        }

        /// <summary>
        /// Stored only in managed memory; none of the list members in this class read it.
        /// </summary>
        public bool IsReadOnly { get; set; }

        public int IndexOf(Glyph item)
        {
            // Compares a freshly created Glyph at each index with item using Glyph.Equals, so a
            // match depends on how Glyph defines equality. The first match wins, and the bound is
            // taken from native code on every pass.
            for (int i = 0; i < PtxPdfContent_TextFragment_GetCount(Handle); i++)
                if (this[i].Equals(item))
                    return i;

            return -1;
        }

        public void Insert(int index, Glyph item)
        {
            throw new NotSupportedException("Insert is not implemented for this list.");
        }

        public void RemoveAt(int index)
        {
            // No range check is made in managed code; any rejection by the native side arrives as
            // a false return.
            if (!PtxPdfContent_TextFragment_Remove(Handle, index))
                NativeBase.ThrowLastError(false);
        }

        public Glyph this[int index]
        {
            get
            {
                // Each read wraps the native pointer in a new Glyph, and the index is not
                // range-checked here.
                IntPtr ptr = PtxPdfContent_TextFragment_Get(Handle, index);
                if (IntPtr.Zero == ptr)
                    NativeBase.ThrowLastError(false);
                return Glyph.CreateDynamicObject(ptr);
            }
            // Assignment is refused, so glyphs can only be read or removed.
            set { throw new NotSupportedException("Set is not implemented for this list."); }
        }

        /// <summary>
        /// Position-based enumerator over any IList&lt;Glyph&gt;. It holds no native resource of
        /// its own, which is why Dispose does nothing.
        /// </summary>
        private class NativeListEnumerator : IEnumerator<Glyph>
        {
            private readonly IList<Glyph> list;
            /// <summary>
            /// -1 means before the first element; MoveNext increments before comparing, so the
            /// first call moves to 0.
            /// </summary>
            private int index = -1;

            public NativeListEnumerator(IList<Glyph> list)
            {
                this.list = list;
            }

            public void Dispose() { }

            public bool MoveNext()
            {
                // Compares against the live Count each time, so removing glyphs during enumeration
                // shortens the run. Example: with Count 3, calls return true for 0, 1 and 2, and
                // return false once index reaches 3.
                return ++index < list.Count;
            }

            public void Reset()
            {
                index = -1;
            }

            /// <summary>
            /// Reads through the indexer on each access, so it is meaningful only after MoveNext
            /// has returned true.
            /// </summary>
            public Glyph Current => list[index];

            object IEnumerator.Current => Current;
        }
    }
}
