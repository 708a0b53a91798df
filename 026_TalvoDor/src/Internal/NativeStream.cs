using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TalvoDor.Internal
{
    /// <summary>
    /// A managed stream handed to the native library as callbacks. The native side calls
    /// pfRelease when it no longer needs the stream; the stream itself stays owned by the caller.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeStreamDescriptor
    {
        /// <summary>
        /// Sequential layout makes this field order the memory layout given to native calls, so the
        /// fields must not be reordered.
        /// </summary>
        public IntPtr pfGetLength;
        public IntPtr pfSeek;
        public IntPtr pfTell;
        public IntPtr pfRead;
        public IntPtr pfWrite;
        public IntPtr pfRelease;
        public IntPtr handle;

        // Kept in static fields so the callbacks are never collected while native code holds them.
        private static readonly __GetLength getLength = GetLength;
        private static readonly __Seek seek = Seek;
        private static readonly __Tell tell = Tell;
        private static readonly __Read read = Read;
        private static readonly __Write write = Write;
        private static readonly __Release release = Release;

        public NativeStreamDescriptor(Stream stream)
        {
            // Every descriptor gets the same function pointers and only handle differs, so the
            // callbacks find their stream through it.
            pfGetLength = Marshal.GetFunctionPointerForDelegate(getLength);
            pfSeek = Marshal.GetFunctionPointerForDelegate(seek);
            pfTell = Marshal.GetFunctionPointerForDelegate(tell);
            pfRead = Marshal.GetFunctionPointerForDelegate(read);
            pfWrite = Marshal.GetFunctionPointerForDelegate(write);
            pfRelease = Marshal.GetFunctionPointerForDelegate(release);
            // Only Release frees this GCHandle. Until then it keeps the stream alive even when
            // nothing else references it.
            handle = GCHandle.ToIntPtr(GCHandle.Alloc(stream));
        }

        private static Stream StreamOf(IntPtr handle) => (Stream)GCHandle.FromIntPtr(handle).Target;

        // Exceptions must not cross into native code: each callback reports failure by its result
        // (-1, 0 or the maximum size).
        private static long GetLength(IntPtr handle)
        {
            // A stream that cannot seek throws on Length, which is reported as -1.
            try { return StreamOf(handle).Length; } catch { return -1; }
        }

        private static int Seek(IntPtr handle, long position)
        {
            // The result is 1 on success and 0 on failure.
            try { StreamOf(handle).Position = position; return 1; } catch { return 0; }
        }

        private static long Tell(IntPtr handle)
        {
            try { return StreamOf(handle).Position; } catch { return -1; }
        }

        private static UIntPtr Read(IntPtr handle, IntPtr buffer, UIntPtr bufferSize)
        {
            try
            {
                // A size beyond int range ends in the catch and is reported as a read error.
                var bytes = new byte[(int)bufferSize.ToUInt32()];
                // Read may return fewer bytes than asked, and 0 means end of stream. Only count
                // bytes are copied and reported.
                int count = StreamOf(handle).Read(bytes, 0, bytes.Length);
                Marshal.Copy(bytes, 0, buffer, count);
                return new UIntPtr((uint)count);
            }
            catch { return new UIntPtr(Constants.MaxUIntPtrValue); }
        }

        private static UIntPtr Write(IntPtr handle, byte[] buffer, UIntPtr bufferSize)
        {
            try
            {
                StreamOf(handle).Write(buffer, 0, (int)bufferSize.ToUInt32());
                // Stream.Write writes every byte or throws, so success reports the whole size.
                return bufferSize;
            }
            catch { return new UIntPtr(Constants.MaxUIntPtrValue); }
        }

        private static void Release(IntPtr handle)
        {
            // This frees the GCHandle only and does not close the stream.
            GCHandle.FromIntPtr(handle).Free();
        }
    }

    /// <summary>
    /// A stream provided by the native library (e.g. embedded file data), read through the
    /// callbacks of its descriptor and released on Dispose.
    /// </summary>
    internal class NativeStream : Stream
    {
        private readonly NativeStreamDescriptor descriptor;
        private readonly __GetLength getLength;
        private readonly __Seek seek;
        private readonly __Tell tell;
        private readonly __Read read;
        private readonly __Write write;
        private readonly __Release release;

        public NativeStream(NativeStreamDescriptor descriptor)
        {
            this.descriptor = descriptor;
            getLength = Callback<__GetLength>(descriptor.pfGetLength);
            seek = Callback<__Seek>(descriptor.pfSeek);
            tell = Callback<__Tell>(descriptor.pfTell);
            read = Callback<__Read>(descriptor.pfRead);
            write = Callback<__Write>(descriptor.pfWrite);
            release = Callback<__Release>(descriptor.pfRelease);
        }

        /// <summary>
        /// A zero pointer gives a null delegate, which CanRead, CanSeek and CanWrite report as
        /// unsupported.
        /// </summary>
        private static T Callback<T>(IntPtr function) where T : class
        {
            return function == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer<T>(function);
        }

        public override bool CanRead => read != null;
        public override bool CanSeek => seek != null;
        public override bool CanWrite => write != null;

        public override long Length
        {
            get
            {
                long length = getLength(descriptor.handle);
                // A negative length is the failure result of the callback.
                if (length < 0)
                    throw new IOException("Cannot get the length of the native stream.");
                return length;
            }
        }

        public override long Position
        {
            get => tell(descriptor.handle);
            set
            {
                if (seek(descriptor.handle, value) == 0)
                    throw new IOException("Cannot seek in the native stream.");
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // At least one byte is allocated, so a zero count still gets a valid pointer.
            var data = Marshal.AllocHGlobal(Math.Max(count, 1));
            try
            {
                UIntPtr done = read(descriptor.handle, data, new UIntPtr((uint)count));
                // All-ones is the error result, the same one the managed callbacks return.
                if (done.ToUInt64() == Constants.MaxUIntPtrValue)
                    throw new IOException("Cannot read the native stream.");
                Marshal.Copy(data, buffer, offset, (int)done.ToUInt32());
                return (int)done.ToUInt32();
            }
            finally
            {
                // The unmanaged buffer is freed even when the read throws.
                Marshal.FreeHGlobal(data);
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The slice is copied to a fresh array so the callback receives exactly count bytes
            // starting at index 0.
            var data = new byte[count];
            Array.Copy(buffer, offset, data, 0, count);
            // Anything but the full count fails, including the all-ones error.
            if (write(descriptor.handle, data, new UIntPtr((uint)count)).ToUInt64() != (ulong)count)
                throw new IOException("Cannot write the native stream.");
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                // Relative seeks become absolute through Position and Length, so SeekOrigin.End
                // needs a working length callback.
                case SeekOrigin.Current: offset += Position; break;
                case SeekOrigin.End: offset += Length; break;
            }
            Position = offset;
            // This returns the requested position, not one read back from the stream.
            return offset;
        }

        /// <summary>
        /// Nothing is buffered on this side, so there is nothing to flush.
        /// </summary>
        public override void Flush() { }

        public override void SetLength(long value) => throw new NotSupportedException();

        private bool released;

        protected override void Dispose(bool disposing)
        {
            // The release callback runs at most once, however often Dispose is called.
            if (!released && release != null)
                release(descriptor.handle);
            released = true;
            base.Dispose(disposing);
        }
    }
}
