using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOScelleFileJSE : BRIDATOFileJSE
    {
        public string Name { get; }
        public string FilePath { get; }
        public System.IO.FileInfo Fileout { get; }
        /// <summary>
        /// With no original name, the base gets the file name of filepath; otherwise nomOriginal
        /// plus ".pdf", e.g. "contrat" gives "contrat.pdf".
        /// </summary>
        public BRIDATOScelleFileJSE(string filepath, System.IO.FileInfo filein, System.IO.FileInfo fileout, string nomOriginal = null) : base(string.IsNullOrEmpty(nomOriginal) ? System.IO.Path.GetFileName(filepath) : $"{nomOriginal}.pdf", filein)
        {
            FilePath = filepath;
            Fileout = fileout;
            // Name follows the same choice but without extension, so "/in/a.pdf" gives "a".
            Name = string.IsNullOrEmpty(nomOriginal) ? System.IO.Path.GetFileNameWithoutExtension(filepath) : nomOriginal;
        }
    }
}
