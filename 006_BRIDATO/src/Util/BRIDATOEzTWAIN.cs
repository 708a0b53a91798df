/*
 * Converts an image file, page by page, into a multipage TIFF, PDF or DCX file through the native
 * Eztwain3.dll. The constructor checks that the DLL is in the current directory and registers the
 * application title and key before any conversion. Convert sets the format, JPEG quality and page
 * size, then opens the output with BeginMultipageFile. It lets ajoutePage load and write every
 * source page, then closes the output with EndMultipageFile, whose code becomes the result. Any
 * failure reaches the caller as a BRIDATOException with one generic message.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;

namespace BRIDATO.Util
{
    public class BRIDATOEzTWAIN
    {
        private const String EZ_DLL = "Eztwain3.dll";
        private const string APP = "AZUR SCAN";
        private const int Licence = 0;

        #region Enumerations

        /// <summary>
        /// Holds the same codes as ConversionResult, which is the type Convert returns.
        /// </summary>
        public enum Conversion
        {
            [Description("Success")]
            Success = 0,
            [Description("The required EZTiff.dll, EZDcx.dll or EZPdf.dll failed to load.")]
            FailedToLoad = -3,
            [Description("Write error: Output device is full?")]
            WriteError = -4,
            [Description("Internal error")]
            InternalError = -5,
            [Description("Multipage file not open")]
            MultipageError = -6
        }

        /// <summary>
        /// Codes returned by EndMultipageFile; a code not listed here still casts, giving an
        /// unnamed enum value.
        /// </summary>
        public enum ConversionResult
        {
            [Description("Success")]
            Success = 0,
            [Description("The required EZTiff.dll, EZDcx.dll or EZPdf.dll failed to load.")]
            FailedToLoad = -3,
            [Description("Write error: Output device is full?")]
            WriteError = -4,
            [Description("Internal error")]
            InternalError = -5,
            [Description("Multipage file not open")]
            MultipageError = -6
        }

        /// <summary>
        /// Cast to int and passed to SetMultipageFormat, so declaration order fixes the codes 0, 1
        /// and 2; reordering changes the output format chosen.
        /// </summary>
        public enum ConversionType
        {
            MULTIPAGE_TIFF,
            MULTIPAGE_PDF,
            MULTIPAGE_DCX
        }
        /// <summary>
        /// Several names share a value, e.g. PAPER_A4 and PAPER_A4LETTER are both 1, so ToString on
        /// such a value may return either name; Convert only uses PAPER_A4.
        /// </summary>
        public enum PaperSize
        {
            PAPER_NONE = 0,

            PAPER_A4LETTER = 1,
            PAPER_A4 = 1,

            PAPER_B5LETTER = 2,
            PAPER_JISB5 = 2,

            PAPER_USLETTER = 3,
            PAPER_USLEGAL = 4,
            PAPER_A5 = 5,

            PAPER_B4 = 6,
            PAPER_ISOB4 = 6,

            PAPER_B6 = 7,
            PAPER_ISOB6 = 7,

            PAPER_USLEDGER = 9,
            PAPER_USEXECUTIVE = 10,
            PAPER_A3 = 11,

            PAPER_B3 = 12,
            PAPER_ISOB3 = 12,
            PAPER_A6 = 13,

            PAPER_C4 = 14,
            PAPER_C5 = 15,
            PAPER_C6 = 16,
            PAPER_4A0 = 17,
            PAPER_2A0 = 18,

            PAPER_A0 = 19,
            PAPER_A1 = 20,
            PAPER_A2 = 21,
            PAPER_A7 = 22,
            PAPER_A8 = 23,
            PAPER_A9 = 24,
            PAPER_A10 = 25,

            PAPER_ISOB0 = 26,
            PAPER_ISOB1 = 27,
            PAPER_ISOB2 = 28,
            PAPER_ISOB5 = 29,
            PAPER_ISOB7 = 30,
            PAPER_ISOB8 = 31,
            PAPER_ISOB9 = 32,
            PAPER_ISOB10 = 33,

            PAPER_JISB0 = 34,
            PAPER_JISB1 = 35,
            PAPER_JISB2 = 36,
            PAPER_JISB3 = 37,
            PAPER_JISB4 = 38,
            PAPER_JISB6 = 39,
            PAPER_JISB7 = 40,
            PAPER_JISB8 = 41,
            PAPER_JISB9 = 42,
            PAPER_JISB10 = 43,
            PAPER_C0 = 44,
            PAPER_C1 = 45,
            PAPER_C2 = 46,
            PAPER_C3 = 47,
            PAPER_C7 = 48,
            PAPER_C8 = 49,
            PAPER_C9 = 50,
            PAPER_C10 = 51,
            PAPER_USSTATEMENT = 52,
            PAPER_BUSINESSCARD = 53
        }


        #endregion

        #region DLL

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "TWAIN_SetAppTitle")]
        public static extern void SetAppTitle(String sAppTitle);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "TWAIN_SetApplicationKey")]
        public static extern void SetApplicationKey(Int32 nKey);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "TWAIN_SetMultipageFormat")]
        public static extern int SetMultipageFormat(int nFF);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "TWAIN_SetJpegQuality")]
        public static extern void SetJpegQuality(int nQ);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "TWAIN_BeginMultipageFile")]
        public static extern int BeginMultipageFile(String sFileName);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "DIB_GetFilePageCount")]
        public static extern int DIB_FilePageCount(String sFileName);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "DIB_SelectPageToLoad")]
        public static extern void DIB_SelectPageToLoad(int nPage);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "DIB_LoadFromFilename")]
        public static extern IntPtr DIB_LoadFromFilename(String sFileName);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "TWAIN_DibWritePage")]
        public static extern int DibWritePage(IntPtr hdib);

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "TWAIN_EndMultipageFile")]
        public static extern int EndMultipageFile();

        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "DIB_Free")]
        public static extern void DIB_Free(IntPtr hdib);
        [DllImport(EZ_DLL, CharSet = CharSet.Ansi, ExactSpelling = true, EntryPoint = "PDF_SelectPageSize")]
        public static extern bool SelectPageSize(int nPaper);
        #endregion

        /// <summary>
        /// File.Exists resolves the bare DLL name against the current working directory, which the
        /// error message reports; the title and key are then set once per instance.
        /// </summary>
        public BRIDATOEzTWAIN()
        {
            if (!File.Exists(EZ_DLL))
            {
                throw new BRIDATOException("La ressource " + EZ_DLL + " est inexistant dans le dossier '" + Environment.CurrentDirectory + "'");
            }
            SetAppTitle(APP);
            SetApplicationKey(Licence);
        }

        public ConversionResult Convert(FileInfo src, FileInfo dest, int iQuality, ConversionType type)
        {
            try
            {
                // Clamps quality: above 100 becomes 100 and below -1 becomes 1, while -1 and 0 to
                // 100 pass unchanged; e.g. 150 gives 100 and -5 gives 1.
                if (iQuality < -1) iQuality = 1;
                if (iQuality > 100) iQuality = 100;

                if (!src.Exists)
                    throw new BRIDATOException("Le fichier " + src.Name + " est inexistant ou inaccessible.");

                // Format, quality and page size are all set before BeginMultipageFile opens the
                // output, in that order.
                SetMultipageFormat((int)type);
                SetJpegQuality(iQuality);
                SelectPageSize((int)PaperSize.PAPER_A4);

                // A nonzero code means the output could not be opened, so conversion stops before
                // any page is read.
                if (BeginMultipageFile(dest.FullName) != 0)
                    throw new BRIDATOException("Erreur lors de la conversion du fichier " + dest.Name + " en PDF.");
                try
                {
                    ajoutePage(src);
                }
                catch
                {
                    // Closes the output already opened by BeginMultipageFile before rethrowing, so
                    // the library is not left with a multipage file open.
                    EndMultipageFile();
                    throw new BRIDATOException("Erreur lors de la conversion du fichier " + dest.Name + " en PDF.");
                }

                // The closing code is the result: 0 on success, the negative codes named in
                // ConversionResult otherwise.
                ConversionResult iRet = (ConversionResult)EndMultipageFile();

                // Refreshes the caller's FileInfo so Exists and Length describe the file just
                // written.
                dest.Refresh();

                return iRet;
            }
            catch
            {
                // Rewraps every failure, including the BRIDATOExceptions thrown above, so the
                // caller sees the same message whatever the cause.
                throw new BRIDATOException("Erreur lors de la conversion du fichier " + dest.Name + " en PDF.");
            }
        }

        /// <summary>
        /// Pages are selected by zero-based index before each load; a page count of zero or less
        /// writes nothing and the output ends empty.
        /// </summary>
        private void ajoutePage(FileInfo page)
        {
            int nNumPages = DIB_FilePageCount(page.FullName);

            for (int i = 0; i < nNumPages; i++)
            {
                DIB_SelectPageToLoad(i);

                IntPtr hDib = DIB_LoadFromFilename(page.FullName);

                // A zero handle means the page failed to load; the exception makes Convert close
                // the output.
                if (hDib == (IntPtr)0)
                    throw new BRIDATOException("Erreur lors de l'ajout du fichier.");

                DibWritePage(hDib);

                // Each page image is freed right after it is written, before the next page is
                // loaded.
                DIB_Free(hDib);
            }
        }
    }
}
