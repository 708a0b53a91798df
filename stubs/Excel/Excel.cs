// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel): Excel is not
// installed here, so creating the Application fails as COM does when the class is not registered.
// Only the members BRIDATOExcel (006) calls.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            // REGDB_E_CLASSNOTREG
            throw new COMException("Excel.Application n'est pas installé sur ce poste.", unchecked((int)0x80040154));
        }

        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get { return null; } }
        public void Quit() { }
    }

    public interface Workbooks
    {
        Workbook Open(string Filename);
        void Close();
    }

    public interface Workbook
    {
        bool HasVBProject { get; }
    }
}
