using System;
using System.Windows.Forms;

namespace DaldaRa
{
    static class Program
    {
        /// <summary>
        /// Lancé par le gestionnaire des services : DaldaRa.exe -ACTION=Creer|Modifier|Supprimer -INSTANCE=BRIDATOPaieService_xxx
        /// (code de sortie 0 quand le paramétrage est validé).
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            BRIDATOParamService.BRIDATOParamService.Initialiser(args);
            return new DaldaRa().ShowDialog() == DialogResult.OK ? 0 : 1;
        }
    }
}
