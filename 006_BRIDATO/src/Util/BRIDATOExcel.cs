/*
 * Starts one Excel instance with alerts switched off and reuses it to check whether workbooks
 * carry a VBA project. PossedeMacro opens, inspects and closes the workbook and releases its COM
 * objects. Quit must be called at the end to close and release the application.
 */
using EXCEL = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.IO;

namespace BRIDATO.Util
{
    public class BRIDATOExcel
    {
        EXCEL.Application _excelApp;

        public BRIDATOExcel()
        {
            _excelApp = new EXCEL.Application();
            _excelApp.DisplayAlerts = false;
        }

        public bool PossedeMacro(FileInfo file)
        {
            EXCEL.Workbooks books = _excelApp.Workbooks;
            EXCEL.Workbook book = books.Open(file.FullName);
            bool hasMacro = book.HasVBProject;
            // Closing the Workbooks collection closes every workbook open in this instance, not
            // only the one just opened.
            books.Close();
            // Without COM (Mono) the interop objects are plain objects: nothing to release.
            if (Marshal.IsComObject(book)) Marshal.ReleaseComObject(book);
            if (Marshal.IsComObject(books)) Marshal.ReleaseComObject(books);
            return hasMacro;
        }

        public bool Quit()
        {
            _excelApp.Quit();
            if (Marshal.IsComObject(_excelApp)) Marshal.ReleaseComObject(_excelApp);
            return true;
        }
    }

}
