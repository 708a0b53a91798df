namespace TalvoDor.Pdf
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// The conformance level of a PDF file.
    /// </summary>
    [DataContract]
    public class Conformance
    {
        /// <summary>
        /// This list is the single source for both lookup tables. ToDictionary throws on a
        /// duplicate key, so each code and each string may appear only once, or the type fails to
        /// initialise. The order of entries does not matter.
        /// </summary>
        private static readonly IList<(PDFCompliance conformance, string repr)>
            values = new List<(PDFCompliance conformance, string repr)> {
                (PDFCompliance.ePDFA2a, "PDF/A-2a"),
                (PDFCompliance.ePDFA2b, "PDF/A-2b"),
                (PDFCompliance.ePDFA2u, "PDF/A-2u"),
                (PDFCompliance.ePDFA3a, "PDF/A-3a"),
                (PDFCompliance.ePDFA3b, "PDF/A-3b"),
                (PDFCompliance.ePDFA3u, "PDF/A-3u"),
                (PDFCompliance.ePDFA1a, "PDF/A-1a"),
                (PDFCompliance.ePDFA1b, "PDF/A-1b"),
                (PDFCompliance.ePDF14, "PDF 1.4"),
                (PDFCompliance.ePDF15, "PDF 1.5"),
                (PDFCompliance.ePDF16, "PDF 1.6"),
                (PDFCompliance.ePDF17, "PDF 1.7"),
                (PDFCompliance.ePDF20, "PDF 2.0"),
                (PDFCompliance.ePDF10, "PDF 1.0"),
                (PDFCompliance.ePDF11, "PDF 1.1"),
                (PDFCompliance.ePDF12, "PDF 1.2"),
                (PDFCompliance.ePDF13, "PDF 1.3")
            };

        private static readonly IReadOnlyDictionary<PDFCompliance, string>
            toString = values.ToDictionary(v => v.conformance, v => v.repr);

        /// <summary>
        /// The default string comparer is used, so Parse needs an exact, case-sensitive match:
        /// "PDF/A-2b" parses but "pdf/a-2b" does not.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, PDFCompliance>
            conformances = values.ToDictionary(v => v.repr, v => v.conformance);

        /// <summary>
        /// Each plain version is encoded as 0x1000 plus 0x100 per minor step, so the hex digits
        /// spell the version: ePDF17 is 0x1700 and ePDF20 is 0x2000. Changing these numbers changes
        /// what Value returns and what the int constructor accepts.
        /// </summary>
        private enum PDFCompliance
        {
            ePDF10 = 0x1000,
            ePDF11 = ePDF10 + 0x100,
            ePDF12 = ePDF11 + 0x100,
            ePDF13 = ePDF12 + 0x100,
            ePDF14 = ePDF13 + 0x100,
            ePDF15 = ePDF14 + 0x100,
            ePDF16 = ePDF15 + 0x100,
            ePDF17 = ePDF16 + 0x100,
            ePDF20 = 0x2000,
            /// <summary>
            /// Each PDF/A code is its base version plus a small offset, so it never collides with a
            /// plain version. ePDFA1b is 0x1401 and ePDFA1a is 0x1402.
            /// </summary>
            ePDFA1b = ePDF14 + 1,
            ePDFA1a = ePDF14 + 2,
            /// <summary>
            /// Within a part the offsets run b, u, a. PDF/A-2 uses 0x1701 to 0x1703.
            /// </summary>
            ePDFA2b = ePDF17 + 1,
            ePDFA2u = ePDF17 + 2,
            ePDFA2a = ePDF17 + 3,
            /// <summary>
            /// PDF/A-3 adds 17 (0x11), so its codes run 0x1711 to 0x1713 and stay apart from
            /// PDF/A-2 on the same 1.7 base.
            /// </summary>
            ePDFA3b = ePDF17 + 17,
            ePDFA3u = ePDF17 + 18,
            ePDFA3a = ePDF17 + 19
        }

        /// <summary>
        /// Defines the constants for representing <c>PDF/A</c> conformance.
        /// </summary>
        public enum PdfALevel
        {
            /// <summary>
            /// Basic conformance.
            /// </summary>
            B,
            /// <summary>
            /// Basic <c>A11y</c> conformance.
            /// </summary>
            U,
            /// <summary>
            /// Full <c>A11y</c> conformance.
            /// </summary>
            A
        }

        /// <summary>
        /// The serializer writes and restores this private field, so it is the whole serialized
        /// state of an instance.
        /// </summary>
        [DataMember]
        private readonly PDFCompliance conformance;

        /// <summary>
        /// Every constructor ends up storing one enum code. The int constructor casts without
        /// checking, so an unknown code is only rejected later, when ToString or Version is read.
        /// </summary>
        private Conformance(PDFCompliance conformance)
        {
            this.conformance = conformance;
        }

        /// <summary>
        /// Gets the enumeration value of the current conformance.
        /// </summary>
        public int Value => (int)this.conformance;

        /// <summary>
        /// Creates a new instance for the specified conformance value.
        /// </summary>
        /// <param name="value"> Value of <see cref="Conformance"/>. </param>
        public Conformance(int value) : this((PDFCompliance)value)
        {
        }

        /// <summary>
        /// Creates a new PDF version conformance for the specified version.
        /// </summary>
        /// <param name="version"> A PDF version number. </param>
        /// <exception cref="ArgumentException"> If the version is not valid. </exception>
        public Conformance(Version version)
        {
            // Only Major and Minor are inspected, so 1.7.3 becomes PDF 1.7. A null version throws
            // NullReferenceException here.
            switch (version.Major)
            {
                case 1:
                    switch (version.Minor)
                    {
                        case 0: this.conformance = PDFCompliance.ePDF10; break;
                        case 1: this.conformance = PDFCompliance.ePDF11; break;
                        case 2: this.conformance = PDFCompliance.ePDF12; break;
                        case 3: this.conformance = PDFCompliance.ePDF13; break;
                        case 4: this.conformance = PDFCompliance.ePDF14; break;
                        case 5: this.conformance = PDFCompliance.ePDF15; break;
                        case 6: this.conformance = PDFCompliance.ePDF16; break;
                        case 7: this.conformance = PDFCompliance.ePDF17; break;
                        default: throw new ArgumentException($"Invalid PDF version {version}.", nameof(version));
                    }
                    break;
                case 2:
                    switch (version.Minor)
                    {
                        case 0: this.conformance = PDFCompliance.ePDF20; break;
                        default: throw new ArgumentException($"Invalid PDF version {version}.", nameof(version));
                    }
                    break;
                default: throw new ArgumentException($"Invalid PDF version {version}.", nameof(version));
            }
        }

        /// <summary>
        /// Creates a new PDF/A conformance for the specified part and level.
        /// </summary>
        /// <param name="pdfaPart"> The PDF/A part. </param>
        /// <param name="pdfaLevel"> The PDF/A Level. </param>
        /// <remarks> The specification does not allow arbitrary combinations of parts and levels. </remarks>
        /// <exception cref="ArgumentException"> If the combination of part and level is not valid. </exception>
        public Conformance(int pdfaPart, PdfALevel pdfaLevel)
        {
            switch (pdfaPart)
            {
                case 1:
                    // PDF/A-1 has no U level, so PdfALevel.U falls to the default and throws.
                    switch (pdfaLevel)
                    {
                        case PdfALevel.B: this.conformance = PDFCompliance.ePDFA1b; break;
                        case PdfALevel.A: this.conformance = PDFCompliance.ePDFA1a; break;
                        default:
                            throw new ArgumentException($"Invalid compliance level {pdfaLevel} for PDF/A-1.", nameof(pdfaLevel));
                    }
                    break;
                case 2:
                    // The default cases for parts 2 and 3 are reached only by a PdfALevel value
                    // cast from an undefined integer.
                    switch (pdfaLevel)
                    {
                        case PdfALevel.B: this.conformance = PDFCompliance.ePDFA2b; break;
                        case PdfALevel.U: this.conformance = PDFCompliance.ePDFA2u; break;
                        case PdfALevel.A: this.conformance = PDFCompliance.ePDFA2a; break;
                        default:
                            throw new ArgumentException($"Invalid compliance level {pdfaLevel} for PDF/A-2.", nameof(pdfaLevel));
                    }
                    break;
                case 3:
                    switch (pdfaLevel)
                    {
                        case PdfALevel.B: this.conformance = PDFCompliance.ePDFA3b; break;
                        case PdfALevel.U: this.conformance = PDFCompliance.ePDFA3u; break;
                        case PdfALevel.A: this.conformance = PDFCompliance.ePDFA3a; break;
                        default:
                            throw new ArgumentException($"Invalid compliance level {pdfaLevel} for PDF/A-3.", nameof(pdfaLevel));
                    }
                    break;
                default: throw new ArgumentException($"Invalid PDF/A part {pdfaPart}.", nameof(pdfaPart));
            }
        }

        /// <summary>
        /// Parses a conformance from its string representation.
        /// </summary>
        /// <param name="conformance"> The string representation, e.g. <c>PDF/A-2b</c> or <c>PDF 1.7</c>. </param>
        /// <exception cref="ArgumentException"> If the string is not a valid conformance. </exception>
        public static Conformance Parse(string conformance)
        {
            // The lookup throws ArgumentNullException for a null string before the
            // ArgumentException below can be reached.
            if (conformances.TryGetValue(conformance, out var c))
            {
                return new Conformance(c);
            }
            throw new ArgumentException($"Invalid conformance value {conformance}.", nameof(conformance));
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // A missing entry is possible only for a code that came in through the int
            // constructor.
            if (toString.TryGetValue(this.conformance, out var str))
            {
                return str;
            }
            throw new ArgumentException($"Invalid conformance {this.conformance}.", nameof(conformance));
        }

        /// <inheritdoc />
        public override bool Equals(object? obj) => obj is Conformance c && this.conformance == c.conformance;

        /// <inheritdoc />
        public override int GetHashCode() => (int)this.conformance;

        /// <inheritdoc cref="Equals(object)" />
        public static bool operator ==(Conformance? c1, Conformance? c2) => c1 is null
            ? c2 is null
            : c1.Equals(c2);

        /// <inheritdoc cref="Equals(object)" />
        public static bool operator !=(Conformance? c1, Conformance? c2) => c1 is null
            ? c2 is not null
            : !c1.Equals(c2);

        /// <summary>
        /// Gets the PDF version number for the current conformance.
        /// </summary>
        public Version Version => this.conformance switch
        {
            PDFCompliance.ePDF10 => new Version(1, 0),
            PDFCompliance.ePDF11 => new Version(1, 1),
            PDFCompliance.ePDF12 => new Version(1, 2),
            PDFCompliance.ePDF13 => new Version(1, 3),
            PDFCompliance.ePDF14
                or PDFCompliance.ePDFA1b
                or PDFCompliance.ePDFA1a => new Version(1, 4),
            PDFCompliance.ePDF15 => new Version(1, 5),
            PDFCompliance.ePDF16 => new Version(1, 6),
            PDFCompliance.ePDF17
                or PDFCompliance.ePDFA2b
                or PDFCompliance.ePDFA2u
                or PDFCompliance.ePDFA2a
                or PDFCompliance.ePDFA3b
                or PDFCompliance.ePDFA3u
                or PDFCompliance.ePDFA3a => new Version(1, 7),
            PDFCompliance.ePDF20 => new Version(2, 0),
            _ => throw new ArgumentException($"Invalid conformance value {this.conformance}.", nameof(conformance))
        };

        /// <summary>
        /// Gets a value indicating whether the current conformance is a <c>PDF/A</c> level.
        /// </summary>
        public bool IsPdfA => this.conformance switch
        {
            PDFCompliance.ePDFA1a or PDFCompliance.ePDFA1b or
            PDFCompliance.ePDFA2a or PDFCompliance.ePDFA2b or PDFCompliance.ePDFA2u or
            PDFCompliance.ePDFA3a or PDFCompliance.ePDFA3b or PDFCompliance.ePDFA3u => true,
            _ => false
        };

        /// <summary>
        /// Gets the <c>PDF/A</c> level of the current conformance. The first element is the PDF/A part number
        /// while the second element is the PDF/A Type.
        /// </summary>
        [SuppressMessage("Style", "IDE0046:Convert to conditional expression", Justification = "Readability")]
        public (int part, PdfALevel type)? PdfA => this.conformance switch
        {
            PDFCompliance.ePDFA1a => (1, PdfALevel.A),
            PDFCompliance.ePDFA1b => (1, PdfALevel.B),
            PDFCompliance.ePDFA2a => (2, PdfALevel.A),
            PDFCompliance.ePDFA2b => (2, PdfALevel.B),
            PDFCompliance.ePDFA2u => (2, PdfALevel.U),
            PDFCompliance.ePDFA3a => (3, PdfALevel.A),
            PDFCompliance.ePDFA3b => (3, PdfALevel.B),
            PDFCompliance.ePDFA3u => (3, PdfALevel.U),
            _ => null
        };

        /// <summary>
        /// Returns a value indicating whether the current conformance
        /// conforms to the specified conformance. A <c>PDF/A</c> conformance
        /// conforms to a regular conformance of the same version, while a higher level <c>PDF/A</c>
        /// conforms to a lower level of the same part. A regular conformance does not conform to
        /// a <c>PDF/A</c> conformance.
        /// </summary>
        /// <param name="other"> The other conformance. </param>
        /// <returns> true if the current conformance conforms to the specified one, false otherwise. </returns>
        public bool ConformsTo(Conformance other)
        {
            // Other must not be null. Version throws for a code outside the table, so the version
            // comparisons below can throw as well.
            var first = this.PdfA;
            var second = other.PdfA;
            if (first is not null)
            {
                if (second is not null)
                {
                    // This relies on PdfALevel being ordered B < U < A. So PDF/A-2a conforms to 2u
                    // and 2b, 2u conforms to 2b, and 2b conforms to neither. Different parts never
                    // match, even when both are based on 1.7.
                    return first.Value.part == second.Value.part && first.Value.type >= second.Value.type;
                }
                // A PDF/A level conforms to the plain version it is based on: PDF/A-3u conforms to
                // PDF 1.7 but not to PDF 1.4.
                return this.Version == other.Version;
            }
            if (second is not null)
            {
                // A plain version never satisfies a PDF/A requirement, even when the underlying
                // version is the same.
                return false;
            }
            return this.Version == other.Version;
        }
    }
}
