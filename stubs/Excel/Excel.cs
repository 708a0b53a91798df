// Stand-in for the Excel primary interop assembly (Microsoft.Office.Interop.Excel): Excel, a host
// program, is not installed here. Only the members BRIDATOExcel (006) calls: a workbook holds a VBA
// project when its package has xl/vbaProject.bin (.xlsm) or its compound file a _VBA_PROJECT
// stream (.xls).
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Classeurs();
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

    class Classeurs : Workbooks
    {
        public Workbook Open(string Filename) => new Classeur(File.ReadAllBytes(Filename));
        public void Close() { }
    }

    class Classeur : Workbook
    {
        public bool HasVBProject { get; }

        public Classeur(byte[] contenu)
        {
            if (contenu.Length > 1 && contenu[0] == 'P' && contenu[1] == 'K')
                using (var zip = new ZipArchive(new MemoryStream(contenu)))
                    HasVBProject = zip.Entries.Any(e => e.FullName == "xl/vbaProject.bin");
            else
                HasVBProject = Encoding.Unicode.GetString(contenu).Contains("_VBA_PROJECT");
        }
    }
}
