using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace BRIDATOTests.Commun
{
    /// <summary>Puits SMTP des tests : accepte une connexion et renvoie les lignes reçues.</summary>
    static class PuitsSmtp
    {
        /// <summary>
        /// Serves a single connection and returns its lines once QUIT is received or the client
        /// closes.
        /// </summary>
        public static Task<List<string>> Puits(TcpListener ecoute) => Task.Run(() =>
        {
            var lignes = new List<string>();
            using (var client = ecoute.AcceptTcpClient())
            using (var flux = client.GetStream())
            {
                var lecteur = new StreamReader(flux);
                var ecrivain = new StreamWriter(flux) { NewLine = "\r\n", AutoFlush = true };
                // The client waits for this 220 greeting before sending any command.
                ecrivain.WriteLine("220 puits");
                bool donnees = false;
                for (string ligne; (ligne = lecteur.ReadLine()) != null;)
                {
                    lignes.Add(ligne);
                    // During DATA every line is recorded, and only a lone "." ends the body; a
                    // body line starting with QUIT is not a command.
                    if (donnees) { if (ligne == ".") { donnees = false; ecrivain.WriteLine("250 ok"); } }
                    else if (ligne.StartsWith("DATA")) { donnees = true; ecrivain.WriteLine("354 suite"); }
                    else if (ligne.StartsWith("QUIT")) { ecrivain.WriteLine("221 fin"); break; }
                    else ecrivain.WriteLine("250 ok");
                }
            }
            return lignes;
        });
    }
}
