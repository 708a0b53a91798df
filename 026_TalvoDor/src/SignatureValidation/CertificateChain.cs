using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TalvoDor.Internal;

namespace TalvoDor.SignatureValidation
{
    /// <summary>
    /// A chain of certificates, where each entry certifies the previous one. The first
    /// is normally a leaf certificate, while the last usually is a self-signed certificate.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", MessageId = "List", Justification = "CertificateChain is a special container which is a List<Certificate>, but is implemented in native code.")]
    public class CertificateChain : NativeObject, IList<Certificate>
    {
        /// <summary>
        /// Same index-based enumeration as StringList; each Current read builds a new Certificate
        /// around a fresh native handle.
        /// </summary>
        private class NativeListEnumerator : IEnumerator<Certificate>
        {
            readonly IList<Certificate> list;
            public NativeListEnumerator(IList<Certificate> list)
            {
                this.list = list;
            }

            int index = -1;

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                return (++index < list.Count);
            }

            public void Reset()
            {
                index = -1;
            }

            public Certificate Current => list[index];

            object IEnumerator.Current => Current;
        }

        public IEnumerator<Certificate> GetEnumerator()
        {
            return new NativeListEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// Add is hidden behind the interface because the chain is filled only on the native side.
        /// </summary>
        void ICollection<Certificate>.Add(Certificate item)
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Add is not implemented for this list.");
        }

        void ICollection<Certificate>.Clear()
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Clear is not implemented for this list.");
        }

        /// <summary>
        /// Determines whether an element is in the IList.
        /// </summary>
        /// <param name="item">The item to locate in the IList.</param>
        /// <returns></returns>
        public bool Contains(Certificate item)
        {
            // Linear search through IndexOf, so each check fetches a new Certificate from native
            // code.
            return !(IndexOf(item)==-1);
        }

        /// <summary>
        /// Copies the elements of the ICollection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. The Array must have zero-based indexing.</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>

        public void CopyTo(Certificate[] array, int arrayIndex)
        {
            if(array==null)
                throw new ArgumentNullException(nameof(array));
            if(arrayIndex<0)
                throw new ArgumentOutOfRangeException(nameof(arrayIndex),"arrayIndex can not be less than zero.");
            // The array is checked for room before writing, so a failed call copies nothing.
            if(arrayIndex+this.Count>array.Length)
                throw new ArgumentException("The number of elements in the list exceeds the size of the array.");
            int j=arrayIndex;
            for(int i=0;i<this.Count;i++)
            {
               array[j++]=this[i];
            }
            
        }

        bool ICollection<Certificate>.Remove(Certificate item)
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Remove is not implemented for this list.");
        }


        /// <summary>
        /// Gets the number of elements contained in the list.
        /// </summary>
        public int Count {
            get
            {
            var ret = TalvoDorSignatureValidation_CertificateChain_GetCount(Handle!);
            if (ret == -1)
                NativeBase.ThrowLastError(false);
            return ret;
        }
    }
        /// <summary>
        /// Defaults to true because every mutating member throws NotSupportedException.
        /// </summary>
        public bool IsReadOnly { get; set; } = true;

        /// <summary>
        /// Indicates whether the chain is complete, i.e. the top-most certificate is self-signed
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "")]
        public bool IsComplete
        {
        get
        {
            bool ret = TalvoDorSignatureValidation_CertificateChain_IsComplete(Handle!);
            // False can mean an incomplete chain or a failure; only a recorded native error is
            // thrown.
            if (!ret)
                NativeBase.ThrowLastError(true);
            return ret;
        }
    }

        /// <summary>
        /// Determines the index of a specific item in the IList.
        /// </summary>
        /// <param name="item">The item to locate in the IList.</param>
        /// <returns></returns>
        public int IndexOf(Certificate item)
        {
            for (int i = 0; i < TalvoDorSignatureValidation_CertificateChain_GetCount(Handle!); i++)
            {
                // Each element is a newly created wrapper, so a match depends on how Certificate
                // defines Equals, not on object identity.
                if (this[i].Equals(item))
                {
                    return i;
                }
            }
            return -1;
        }

        public void Insert(int index, Certificate item)
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Insert is not implemented for this list.");
        }

        void IList<Certificate>.RemoveAt(int index)
        {
            //This operation is not implement in native code
            throw new NotSupportedException("Remove is not implemented for this list.");
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>

        public Certificate this[int index]
        {
        get
        {
            // A zero handle, including for an out-of-range index, is reported by throwing the last
            // native error.
            var ret = TalvoDorSignatureValidation_CertificateChain_Get(Handle!, index);
            if (ret == IntPtr.Zero)
                NativeBase.ThrowLastError(false);
            return Certificate.CreateDynamicObject(ret);
        }
        set => throw new NotSupportedException("Set is not implemented for this list.");
    }

        [DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static bool TalvoDorSignatureValidation_CertificateChain_IsComplete(
System.IntPtr handle
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static System.IntPtr TalvoDorSignatureValidation_CertificateChain_Get(
System.IntPtr handle,
int index
);

[DllImport("TalvoDorSdk", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
extern private static int TalvoDorSignatureValidation_CertificateChain_GetCount(
System.IntPtr handle
);

    internal CertificateChain(IntPtr handle): base(handle){}
    internal static CertificateChain CreateDynamicObject(IntPtr handle) => new CertificateChain(handle);
    }
}
