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
        /// With no original name, the base gets the file name of filepath without extension;
        /// otherwise nomOriginal (the base adds ".pdf", e.g. "contrat" gives "contrat.pdf").
        /// </summary>
        public BRIDATOScelleFileJSE(string filepath, System.IO.FileInfo filein, System.IO.FileInfo fileout, string nomOriginal = null) : base(filein, string.IsNullOrEmpty(nomOriginal) ? System.IO.Path.GetFileNameWithoutExtension(filepath) : nomOriginal, fileout)
        {
            FilePath = filepath;
            Fileout = fileout;
            // Name follows the same choice but without extension, so "/in/a.pdf" gives "a".
            Name = string.IsNullOrEmpty(nomOriginal) ? System.IO.Path.GetFileNameWithoutExtension(filepath) : nomOriginal;
        }
    }
}
