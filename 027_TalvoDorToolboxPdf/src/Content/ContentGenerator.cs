using System;
using System.Runtime.InteropServices;

using TalvoDor.Toolbox.Geometry.Real;
using TalvoDor.Toolbox.Internal;
using TalvoDor.Toolbox.Pdf.Structure;

namespace TalvoDor.Toolbox.Pdf.Content
{
    /// <summary>
    /// The content generator is used to create structured content on an existing or new page or form content element.
    /// </summary>
    public class ContentGenerator : NativeObject, global::System.IDisposable
    {
        /// <summary>
        /// Every native entry point in this file returns false or a zero handle on failure and
        /// leaves the details in the library's last-error state, which the wrapper turns into an
        /// exception through ThrowLastError.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_Save(global::System.IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_Restore(global::System.IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_Transform(global::System.IntPtr handle, in AffineTransform transform);

        /// <summary>
        /// The language string is marshalled as a wide, null-terminated string, so passing null
        /// from TagAs sends a null pointer rather than an empty string.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_TagAsW(global::System.IntPtr handle, global::System.IntPtr node, [MarshalAs(UnmanagedType.LPWStr)] string language);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_StopTagging(global::System.IntPtr handle);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_PaintImage(global::System.IntPtr handle, global::System.IntPtr image, in Rectangle targetRect);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_PaintImageMask(global::System.IntPtr handle, global::System.IntPtr imageMask, in Rectangle targetRect, global::System.IntPtr paint);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_PaintPath(global::System.IntPtr handle, global::System.IntPtr path, global::System.IntPtr fill, global::System.IntPtr stroke);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_PaintText(global::System.IntPtr handle, global::System.IntPtr text);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_ClipWithPath(global::System.IntPtr handle, global::System.IntPtr path, InsideRule insideRule);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_ClipWithText(global::System.IntPtr handle, global::System.IntPtr text);

        /// <summary>
        /// The rectangle is passed as an array so that an optional value can cross the boundary: an
        /// empty or null array stands for "no rectangle", and one element carries the value.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_PaintGroup(global::System.IntPtr handle, global::System.IntPtr group, Rectangle[] targetRect, global::System.IntPtr transparency);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_AppendContentElement(global::System.IntPtr handle, global::System.IntPtr contentElement);

        /// <summary>
        /// Returns a zero handle on failure instead of false, which is why NewHelper checks for
        /// IntPtr.Zero.
        /// </summary>
        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern global::System.IntPtr PtxPdfContent_ContentGenerator_New(global::System.IntPtr content, bool prepend);

        [DllImport("TalvoDor_Toolbox", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern bool PtxPdfContent_ContentGenerator_Close(global::System.IntPtr handle);

        internal ContentGenerator(global::System.IntPtr handle) :
            base(handle)
        {
        }

        /// <summary>
        /// The native library must be initialised before any of the extern functions above are
        /// called, so the static constructor runs Init before the first member of this type is
        /// used.
        /// </summary>
        static ContentGenerator()
        {
            NativeBase.Init();
        }

        /// <summary>
        /// This method creates a <see cref="ContentGenerator" /> instance from a dynamic object.
        /// </summary>
        /// <remarks>
        /// This method is used internally by the <see cref="DynamicObject.Create"/> method.
        /// Usually you do not call this method manually.
        /// </remarks>
        /// <param name="handle">The native handle.</param>
        internal static ContentGenerator CreateDynamicObject(global::System.IntPtr handle)
        {
            // Wraps the handle without any check, so a zero handle gives an instance whose later
            // calls fail in native code.
            return new ContentGenerator(handle);
        }

        /// <summary>
        /// Saves the graphics state of the content generator.
        /// </summary>
        /// <remarks>
        /// Changes to the graphics state that are made after the Save operation has been performed are temporary and will be undone
        /// when the Restore method is called. Note that this operation must be balanced: each Save operation must be matched by a corresponding Restore operation.
        /// </remarks>
        /// <seealso cref="Restore" />
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void Save()
        {
            // Save pushes a graphics state that a later Restore pops, so every call here must be
            // matched by one Restore before Dispose.
            if (!PtxPdfContent_ContentGenerator_Save(Handle))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Restores the graphics state of the content generator to the state saved by a preceding call to the Save method
        /// and removes that state from the stack of saved states.
        /// </summary>
        /// <seealso cref="Save" />
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void Restore()
        {
            // Calling this without a matching earlier Save makes the native call fail, and the
            // failure is raised as an exception.
            if (!PtxPdfContent_ContentGenerator_Restore(Handle))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Applies a transform the current transformation matrix (CTM) of the <see cref="ContentGenerator"/>
        /// by concatenating the provided matrix to the existing one.
        /// </summary>
        /// <param name="transform">The transform to apply.</param>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void Transform(AffineTransform transform)
        {
            // The transform is passed by readonly reference, so the caller's struct is not copied
            // back or changed.
            if (!PtxPdfContent_ContentGenerator_Transform(Handle, transform))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Associates subsequently generated content with a node in the logical structure tree.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This information is stored in marked-content dictionaries using <c>BDC</c> and <c>EMC</c> operators. The marked-content sections must
        /// enclose the operators that generate the content item. You should not use the Save and Restore operations within the same marked content sections.
        /// The marked-content sections for a structure element should include the marked-content sections of associated descendant structure elements.
        /// </para>
        /// <para>
        /// This method stops the tagging of a previously tag structure element.
        /// </para>
        /// </remarks>
        /// <param name="node">The logical structure node to tag the content.</param>
        /// <param name="language">The language to use when a language is not specified in the logical structure tree.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="node"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        /// <seealso cref="StopTagging"/>
        public void TagAs(Node node, string language = null)
        {
            // The node is checked here because its handle is read on the next line, and a null
            // node would otherwise raise NullReferenceException instead of ArgumentNullException.
            if (node == null)
                throw new global::System.ArgumentNullException(nameof(node));

            // A null language is passed through as is; only the node is required.
            if (!PtxPdfContent_ContentGenerator_TagAsW(Handle, node.Handle, language))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Stops the tagging on the current page.
        /// </summary>
        /// <seealso cref="TagAs"/>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void StopTagging()
        {
            if (!PtxPdfContent_ContentGenerator_StopTagging(Handle))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Paints an image in the content generator.
        /// </summary>
        /// <param name="image">The image to paint.</param>
        /// <param name="targetRect">The area that the image should fill.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="image"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance or the provided image has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void PaintImage(Image image, Rectangle targetRect)
        {
            if (image == null)
                throw new global::System.ArgumentNullException(nameof(image));

            if (!PtxPdfContent_ContentGenerator_PaintImage(Handle, image.Handle, targetRect))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// The image is painted with the current fill paint and fill color and non-stroking CTM.
        /// </summary>
        /// <param name="imageMask">The image mask to paint.</param>
        /// <param name="targetRect">The area that the image mask should fill.</param>
        /// <param name="paint">The paint profile to use for masked areas.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="imageMask"/> or <paramref name="paint"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance or the provided image mask has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void PaintImageMask(ImageMask imageMask, Rectangle targetRect, Paint paint)
        {
            if (imageMask == null)
                throw new global::System.ArgumentNullException(nameof(imageMask));

            if (paint == null)
                throw new global::System.ArgumentNullException(nameof(paint));

            // Both the mask and the paint are required here, unlike PaintPath where fill and
            // stroke are optional.
            if (!PtxPdfContent_ContentGenerator_PaintImageMask(Handle, imageMask.Handle, targetRect, paint.Handle))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Fills and strokes in the content generator with the given path.
        /// </summary>
        /// <param name="path">The path to paint. Must not be <c>null</c>.</param>
        /// <param name="fill">The fill option. May be <c>null</c>. In this case the fill operation is not performed.</param>
        /// <param name="stroke">The stroke option. May be <c>null</c>. In this case the stroke operation is not performed.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="path"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance or the provided Path has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void PaintPath(Path path, Fill fill, Stroke stroke)
        {
            if (path == null)
                throw new global::System.ArgumentNullException(nameof(path));

            // A null fill or stroke is sent as a zero handle, which skips that operation. Passing
            // both as null gives a call that neither fills nor strokes.
            if (!PtxPdfContent_ContentGenerator_PaintPath(Handle, path.Handle, fill?.Handle ?? global::System.IntPtr.Zero, stroke?.Handle ?? global::System.IntPtr.Zero))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Paints a text to the content generator.
        /// </summary>
        /// <param name="text">The text to paint.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="text"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance or the provided text has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void PaintText(Text text)
        {
            if (text == null)
                throw new global::System.ArgumentNullException(nameof(text));

            if (!PtxPdfContent_ContentGenerator_PaintText(Handle, text.Handle))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Applies the provided path to the clipping area of the content generator.
        /// </summary>
        /// <param name="path">The path to apply to the clipping area. Must not be <c>null</c>.</param>
        /// <param name="insideRule">This defines which areas of the clipping path are inside and outside the path.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="path"/> is <c>null</c>.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void ClipWithPath(Path path, InsideRule insideRule)
        {
            if (path == null)
                throw new global::System.ArgumentNullException(nameof(path));

            // The inside rule is passed as the raw enum value; any range check is left to the
            // native side.
            if (!PtxPdfContent_ContentGenerator_ClipWithPath(Handle, path.Handle, insideRule))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Applies the provided text to the clipping area.
        /// </summary>
        /// <param name="text">The text to apply to the clipping area. Must not be <c>null</c>.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="text"/> is <c>null</c>.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void ClipWithText(Text text)
        {
            if (text == null)
                throw new global::System.ArgumentNullException(nameof(text));

            if (!PtxPdfContent_ContentGenerator_ClipWithText(Handle, text.Handle))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Paints the group as an XObject. The vertices of the target rectangle define four arbitrary lines in user space within which the 
        /// group will be painted.
        /// </summary>
        /// <param name="group">The group to paint.</param>
        /// <param name="targetRect">The target rectangle. May be <c>null</c>. In this case, the bounding box of the group will be used.</param>
        /// <param name="transparency">An optional transparency. May be <c>null</c>.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="group"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance or the provided group has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void PaintGroup(Group group, Rectangle? targetRect, Transparency transparency)
        {
            if (group == null)
                throw new global::System.ArgumentNullException(nameof(group));

            // NullableToArray turns a missing rectangle into the "no rectangle" form, so the
            // group's bounding box is used. A null transparency is sent as a zero handle.
            if (!PtxPdfContent_ContentGenerator_PaintGroup(Handle, group.Handle, NullableToArray(targetRect), transparency?.Handle ?? global::System.IntPtr.Zero))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Appends content from an existing content element (e.g. a page or form) to the generator.
        /// </summary>
        /// <param name="contentElement">The content element to append.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="contentElement"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The ContentGenerator instance or the provided content element has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void AppendContentElement(ContentElement contentElement)
        {
            if (contentElement == null)
                throw new global::System.ArgumentNullException(nameof(contentElement));

            if (!PtxPdfContent_ContentGenerator_AppendContentElement(Handle, contentElement.Handle))
            {
                ThrowLastError();
            }
        }

        /// <summary>
        /// Creates a generator for writing the content of a page or form.
        /// </summary>
        /// <remarks>
        /// Note that <see cref="ContentGenerator"/> instances should not be left dangling i.e. <see cref="Dispose"/> must be called on them 
        /// before their content are written to the underlying data. Use the <c>using</c> statement in C#.
        /// </remarks>
        /// <param name="content">The content to create/update the generator for.</param>
        /// <param name="prepend">Indicates that the generator should operate on the content before other 
        /// existing content on the page. If <c>false</c>, the generator operates after existing content.</param>
        /// <exception cref="global::System.ArgumentNullException"><paramref name="content"/> is <c>null</c>.</exception>
        /// <exception cref="ObjectDisposedException">The provided content has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public ContentGenerator(Content content, bool prepend) :
            this(NewHelper(content, prepend))
        {
        }

        /// <summary>
        /// Runs before the chained constructor, so the null check and the native creation both
        /// happen before any instance exists. When creation fails, ThrowLastError throws and no
        /// object is built.
        /// </summary>
        private static global::System.IntPtr NewHelper(Content content, bool prepend)
        {
            if (content == null)
                throw new global::System.ArgumentNullException(nameof(content));

            var handle = PtxPdfContent_ContentGenerator_New(content.Handle, prepend);
            // A zero handle means the generator could not be opened, for example on content that
            // must not be changed.
            if (handle == global::System.IntPtr.Zero)
            {
                ThrowLastError();
            }

            return handle;
        }

        /// <summary>
        /// Closes the content generator and actually writes the generated content to the underlying data.
        /// </summary>
        /// <exception cref="global::System.ObjectDisposedException">The <see cref="ContentGenerator"/> instance has already been disposed.</exception>
        /// <exception cref="InvalidOperationException">The content generator is not open. This may be the case if the content of the underlying data 
        /// source cannot or must not be modified.</exception>
        public void Dispose()
        {
            try
            {
                // Close writes the generated content to the underlying data, so any content
                // painted after this point is lost. A generator that is never disposed never
                // writes its content.
                if (!PtxPdfContent_ContentGenerator_Close(Handle))
                {
                    // This path forces an InvalidOperationException so that a failed close is
                    // reported as a state error and not as some other exception type.
                    ThrowLastError(throwInvalidOperationException: true);
                }
            }
            finally
            {
                // Runs even when Close fails, so the instance is always treated as disposed
                // afterwards and is never closed again from a finalizer.
                global::System.GC.SuppressFinalize(this);
                // Clearing the handle makes later calls see a disposed object, so calling Dispose
                // twice passes a zero handle to Close.
                Handle = global::System.IntPtr.Zero;
            }
        }
    }
}
