/*
 * Reads the PDF document information fields from a native metadata handle, which Document.Metadata
 * hands out through CreateDynamicObject. The six text getters share one two-call pattern. The
 * first native call, with a null buffer and zero size, returns the needed buffer size. The second
 * call fills a StringBuilder of that capacity. The two date getters instead fill a DateNative
 * object in place and convert it to a nullable DateTimeOffset. Nothing is cached, so each property
 * read goes to the native side again.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using TalvoDor.Internal;

namespace TalvoDor.Pdf
{
    /// <summary>
    /// Stores the document metadata of a PDF document.
    /// </summary>
    public class Metadata : NativeObject
    {
        #region P/Invoke

        /// <summary>
        /// Each text import takes a caller buffer and its size and returns a size_t. With a null
        /// buffer it reports the required size, and the getters treat a result of zero as failure.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Metadata_GetTitleW(IntPtr handle, StringBuilder titleBuffer, UIntPtr titleSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Metadata_GetAuthorW(IntPtr handle, StringBuilder authorBuffer, UIntPtr authorSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Metadata_GetSubjectW(IntPtr handle, StringBuilder subjectBuffer, UIntPtr subjectSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Metadata_GetKeywordsW(IntPtr handle, StringBuilder keywordsBuffer, UIntPtr keywordsSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Metadata_GetCreatorW(IntPtr handle, StringBuilder creatorBuffer, UIntPtr creatorSize);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern UIntPtr /*size_t*/ TalvoDorPdf_Metadata_GetProducerW(IntPtr handle, StringBuilder producerBuffer, UIntPtr producerSize);

        /// <summary>
        /// DateNative is marshalled In and Out, so the native side writes the date fields back into
        /// the object passed. It is marked optional and nullable.
        /// </summary>
        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Metadata_GetCreationDate(IntPtr handle, [In, Out, Optional] DateNative creationDate/*nullable*/);

        [DllImport("TalvoDorSdk", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        static extern bool TalvoDorPdf_Metadata_GetModificationDate(IntPtr handle, [In, Out, Optional] DateNative modificationDate/*nullable*/);

        #endregion

        internal Metadata(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Wraps the handle directly, with no type dispatch, unlike Document.CreateDynamicObject.
        /// </summary>
        internal static Metadata CreateDynamicObject(IntPtr handle)
        {
            return new Metadata(handle);
        } 

        /// <summary>
        /// PDF document title.
        /// </summary>
        public string Title
        {
            get
            {
                // Sizing call. For example, if it reports 6, a StringBuilder with capacity 6 is
                // created and passed with that same size 6 in the second call.
                var sizeTResult = TalvoDorPdf_Metadata_GetTitleW(Handle, null, UIntPtr.Zero);
                // Zero is the failure case. If ThrowLastError returns instead of throwing, the
                // getter yields null.
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                var title = new StringBuilder((int)sizeTResult.ToUInt32());
                // The return value of this filling call is not checked. The text is read from the
                // builder afterwards.
                TalvoDorPdf_Metadata_GetTitleW(Handle, title, sizeTResult);
                return title.ToString();
            }
        }

        /// <summary>
        /// PDF document author.
        /// </summary>
        public string Author
        {
            get
            {
                // Same two-call sizing as Title: size first, then fill.
                var sizeTResult = TalvoDorPdf_Metadata_GetAuthorW(Handle, null, UIntPtr.Zero);
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                // The builder's capacity comes straight from the size reported by the first call.
                var author = new StringBuilder((int)sizeTResult.ToUInt32());
                TalvoDorPdf_Metadata_GetAuthorW(Handle, author, sizeTResult);
                return author.ToString();
            }
        }

        /// <summary>
        /// PDF document subject.
        /// </summary>
        public string Subject
        {
            get
            {
                // Same two-call sizing as Title, with zero routed to ThrowLastError.
                var sizeTResult = TalvoDorPdf_Metadata_GetSubjectW(Handle, null, UIntPtr.Zero);
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                var subject = new StringBuilder((int)sizeTResult.ToUInt32());
                TalvoDorPdf_Metadata_GetSubjectW(Handle, subject, sizeTResult);
                return subject.ToString();
            }
        }

        /// <summary>
        /// PDF document keywords.
        /// </summary>
        public string Keywords
        {
            get
            {
                // Same two-call sizing as Title.
                var sizeTResult = TalvoDorPdf_Metadata_GetKeywordsW(Handle, null, UIntPtr.Zero);
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                var keywords = new StringBuilder((int)sizeTResult.ToUInt32());
                // The filling call's own result is ignored, as in the other text getters.
                TalvoDorPdf_Metadata_GetKeywordsW(Handle, keywords, sizeTResult);
                return keywords.ToString();
            }
        }

        /// <summary>
        /// PDF document creator.
        /// </summary>
        public string Creator
        {
            get
            {
                // Same two-call sizing as Title.
                var sizeTResult = TalvoDorPdf_Metadata_GetCreatorW(Handle, null, UIntPtr.Zero);
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                var creator = new StringBuilder((int)sizeTResult.ToUInt32());
                TalvoDorPdf_Metadata_GetCreatorW(Handle, creator, sizeTResult);
                return creator.ToString();
            }
        }

        /// <summary>
        /// PDF document producer.
        /// </summary>
        public string Producer
        {
            get
            {
                // Same two-call sizing as Title.
                var sizeTResult = TalvoDorPdf_Metadata_GetProducerW(Handle, null, UIntPtr.Zero);
                if (sizeTResult == UIntPtr.Zero)
                {
                    NativeBase.ThrowLastError(true);
                    return default;
                }

                var producer = new StringBuilder((int)sizeTResult.ToUInt32());
                // Fills the builder sized by the first call, and its contents become the returned
                // string.
                TalvoDorPdf_Metadata_GetProducerW(Handle, producer, sizeTResult);
                return producer.ToString();
            }
        }

        /// <summary>
        /// Metadata creation date.
        /// </summary>
        public DateTimeOffset? CreationDate
        {
            get
            {
                // A fresh DateNative is allocated on every read for the native call to fill.
                var creationDate = new DateNative();
                var success = TalvoDorPdf_Metadata_GetCreationDate(Handle, creationDate);

                // A false result takes the error path before any conversion is attempted.
                if (!success)
                {
                    NativeBase.ThrowLastError(true);
                }

                // If the call failed and ThrowLastError returned, the conditional yields null, and
                // the null-conditional operator skips ToManaged, so the property is null.
                // Otherwise the filled object is converted.
                return (success ? creationDate : null)?.ToManaged();
            }
        }


        /// <summary>
        /// Metadata modification date.
        /// </summary>
        public DateTimeOffset? ModificationDate
        {
            get
            {
                // Same pattern as CreationDate: a fresh object is filled in place by the native
                // call.
                var modificationDate = new DateNative();
                var success = TalvoDorPdf_Metadata_GetModificationDate(Handle, modificationDate);

                if (!success)
                {
                    NativeBase.ThrowLastError(true);
                }

                // Null when the native call failed without throwing. Otherwise ToManaged converts
                // the filled date.
                return (success ? modificationDate : null)?.ToManaged();
            }
        }
    }
}
