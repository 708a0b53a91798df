using System;
using System.Windows.Forms;

namespace WelleTra
{
    static class Program
    {
        /// <summary>
        /// Lancé par le gestionnaire des services : WelleTra.exe -ACTION=CREATION|MODIFICATION -INSTANCE=BRIDATOVirtuelAssistCpta_x
        /// (code de sortie 0 quand le paramétrage est validé).
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            BRIDATOParamService.BRIDATOParamService.Initialiser(args);
            return new WelleTra().ShowDialog() == DialogResult.OK ? 0 : 1;
        }
    }
}
