using System;
using System.IO;
using System.Runtime.InteropServices;
using TalvoDor.Geometry.Units;
using TalvoDor.Internal;

namespace TalvoDor.Sign
{
    /// <summary>
    /// Managed wrapper over a native appearance handle. Every property reads or writes the native
    /// object directly, so no state is cached on this side.
    /// </summary>
    public class Appearance : NativeObject
    {
        internal Appearance(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Used by the factory methods below to wrap a handle the native engine returned.
        /// </summary>
        internal static Appearance CreateDynamicObject(IntPtr handle)
        {
            return new Appearance(handle);
        }

        /// <summary>
        /// Gets or sets the page number.
        /// </summary>
        /// <value>
        /// The page number of the first page that has index 1 or <c>null</c> for all pages. The default is <c>null</c>.
        /// </value>
        public int? PageNumber
        {
            // If the native call fails but ThrowLastError(true) returns instead of throwing, the
            // getter reports null. That is how an unset page number reaches the caller.
            get
            {
                // Only meaningful when the native call succeeds. Page numbers start at 1.
                var retNullable = 0;
                if (!TalvoDorSign_Appearance_GetPageNumber(Handle, ref retNullable))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                return retNullable;
            }
            set
            {
                // The native setter takes an array rather than an int, so an unset value can be
                // passed as well as a number.
                if (!TalvoDorSign_Appearance_SetPageNumber(Handle, NullableToArray(value)))
                    NativeBase.ThrowLastError(false);
            }
        }


        /// <summary>
        /// Gets or sets the top.
        /// </summary>
        /// <value>
        /// The top. The default value is <c>null</c> which behaves like <see cref="Length.Zero"/>
        /// </value>
        public Length? Top
        {
            // Same pattern as PageNumber: a failed read that does not throw means the margin is
            // unset, so the getter returns null.
            get
            {
                var ret = 0.0;
                if (!TalvoDorSign_Appearance_GetTop(Handle, ref ret))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                // The native side stores a plain double. CreateLengthInternal must interpret it in
                // the same unit that the setter sends through Value.
                return Length.CreateLengthInternal(ret);
            }
            set
            {
                // Only the raw number crosses to native code, so the setter and the getter must
                // agree on the unit of Length.Value.
                if (!TalvoDorSign_Appearance_SetTop(Handle, NullableToArray(value?.Value)))
                    NativeBase.ThrowLastError(false);
            }
        }


        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        /// <value>
        /// The right. The default value is <c>null</c> which behaves like <see cref="Length.Zero"/>
        /// </value>
        public Length? Right
        {
            // Null when the margin is unset. Unset acts as zero.
            get
            {
                var ret = 0.0;
                if (!TalvoDorSign_Appearance_GetRight(Handle, ref ret))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                return Length.CreateLengthInternal(ret);
            }
            set
            {
                if (!TalvoDorSign_Appearance_SetRight(Handle, NullableToArray(value?.Value)))
                    NativeBase.ThrowLastError(false);
            }
        }


        /// <summary>
        /// Gets or sets the bottom.
        /// </summary>
        /// <value>
        /// The bottom. The default value is <c>null</c> which behaves like <see cref="Length.Zero"/>
        /// </value>
        public Length? Bottom
        {
            // Null when the margin is unset. Unset acts as zero.
            get
            {
                var ret = 0.0;
                if (!TalvoDorSign_Appearance_GetBottom(Handle, ref ret))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                return Length.CreateLengthInternal(ret);
            }
            set
            {
                if (!TalvoDorSign_Appearance_SetBottom(Handle, NullableToArray(value?.Value)))
                    NativeBase.ThrowLastError(false);
            }
        }


        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>
        /// The left. The default value is <c>null</c> which behaves like <see cref="Length.Zero"/>
        /// </value>
        public Length? Left
        {
            // Null when the margin is unset. Unset acts as zero.
            get
            {
                var ret = 0.0;
                if (!TalvoDorSign_Appearance_GetLeft(Handle, ref ret))
                {
                    NativeBase.ThrowLastError(true);
                    return null;
                }
                return Length.CreateLengthInternal(ret);
            }
            set
            {
                if (!TalvoDorSign_Appearance_SetLeft(Handle, NullableToArray(value?.Value)))
                    NativeBase.ThrowLastError(false);
            }
        }


        /// <summary>
        /// Gets the custom text variables.
        /// </summary>
        /// <value>
        /// The custom text variables used by texts of the appearance.
        /// </value>
        public CustomTextVariableMap CustomTextVariables
        {
            get
            {
                // A new wrapper is built on every read, but each one points at the same native
                // map. Edits made through one are seen through the others.
                var ptr = TalvoDorSign_Appearance_GetCustomTextVariables(Handle);
                if (ptr == IntPtr.Zero)
                    NativeBase.ThrowLastError(false);
                return CustomTextVariableMap.CreateDynamicObject(ptr);
            }
        }


        /// <summary>
        /// Creates the appearance from JSON.
        /// </summary>
        /// <param name="stream">The stream with the JSON content.</param>
        /// <returns>The parsed appearance.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="stream"/> is <c>null</c>.</exception>
        /// <exception cref="TalvoDorException">The appearance could not be created.</exception>
        public static Appearance CreateFromJson(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            // The native engine must be initialised before its first call, because this static
            // factory may run before any other object exists.
            NativeBase.Init();

            // Wraps the managed stream so native code can read it. The stream must stay readable
            // until the native call returns.
            var nativeStream = new NativeStreamDescriptor(stream);
            var ptr = TalvoDorSign_Appearance_CreateFromJson(nativeStream);
            // A zero handle means parsing failed. ThrowLastError reports the native reason.
            if (ptr == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return CreateDynamicObject(ptr);
        }


        /// <summary>
        /// Creates the appearance from XML.
        /// </summary>
        /// <param name="stream">The stream with the XML content.</param>
        /// <returns>The parsed appearance.</returns>
        /// <exception cref="ArgumentNullException">The parameter <paramref name="stream"/> is <c>null</c>.</exception>
        /// <exception cref="TalvoDorException">The appearance could not be created.</exception>
        public static Appearance CreateFromXml(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream));
            // Same sequence as CreateFromJson: initialise, wrap the stream, create, then check for
            // a zero handle.
            NativeBase.Init();

            var nativeStream = new NativeStreamDescriptor(stream);
            var ptr = TalvoDorSign_Appearance_CreateFromXml(nativeStream);
            if (ptr == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return CreateDynamicObject(ptr);
        }


        /// <summary>
        /// Create an appearance and configure it to be displayed within a single specified field.
        /// </summary>
        /// <returns>The new appearance.</returns>
        /// <exception cref="TalvoDorException">The appearance could not be created.</exception>
        public static Appearance CreateFieldBoundingBox(Size size)
        {
            // Initialisation is needed here as well, because this factory also needs no existing
            // object.
            NativeBase.Init();

            // Size is passed by reference to the native function.
            var ptr = TalvoDorSign_Appearance_CreateFieldBoundingBox(size);
            if (ptr == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return CreateDynamicObject(ptr);
        }


        #region Native

        /// <summary>
        /// All imports use stdcall and UTF-16 strings and must match the signatures exported by the
        /// native engine.
        /// </summary>
        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_GetPageNumber(IntPtr handle, ref int retNullable);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_SetPageNumber(IntPtr handle, int[] pageNumber);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_GetTop(IntPtr handle, ref double top);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_SetTop(IntPtr handle, double[] top);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_GetRight(IntPtr handle, ref double right);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_SetRight(IntPtr handle, double[] right);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_GetBottom(IntPtr handle, ref double bottom);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_SetBottom(IntPtr handle, double[] bottom);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_GetLeft(IntPtr handle, ref double left);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool TalvoDorSign_Appearance_SetLeft(IntPtr handle, double[] left);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorSign_Appearance_GetCustomTextVariables(IntPtr handle);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorSign_Appearance_CreateFromJson(in NativeStreamDescriptor stream);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorSign_Appearance_CreateFromXml(in NativeStreamDescriptor stream);

        [DllImport("TalvoDorSdk", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr TalvoDorSign_Appearance_CreateFieldBoundingBox(in Size size);

        #endregion
    }
}
