using BRIDATO.Util;
using System.ServiceProcess;

namespace Bridato.PaieExpert.WindowsService
{
    /// <summary>
    /// le point d'entrée du programme
    /// </summary>
    static class Program
    {
        /// <summary>
        /// démarrer le service
        /// </summary>
        static void Main(params string[] args)
        {
            // initialiser l'assembly resolver avant toute instance BRIDATO (l'entrée principale du programme est une méthode optimisée par le runtime clr)
            BRIDATOAssemblyResolver.Initialiser();

            // The runtime runs this single service until it is stopped.
            ServiceBase.Run(new ServiceBase[] { new ServiceBridatoPaie() });
        }

    }
}
