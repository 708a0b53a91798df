/*
 * Builds a snapshot of the local installation. The constructor reads the web, mobile, API and
 * portal URLs through BRIDATOMetieriIxviNex and records the given version and the connection
 * string. It then reads the install folder from the registry and resolves the host name and its
 * first IPv4 address. Unless initConnexions is false, it then probes two remote services in order,
 * Bridge then PIC. Each probe that runs to the end appends one BRIDATOObjetArchitectureConnexion
 * to connexions, with named OK, KO or NonMesurable statuses. Both probes block on asynchronous
 * calls, so building this object waits on network round trips.
 */
using System.Net.Sockets;
using System.Net;
using System.Collections.Generic;
using BRIDATO.BaseSysteme.Gestion.Log.Enum;
using BRIDATO.DiaClient.Gestion;
using Microsoft.Win32;
using System.Linq;
using BRIDATO.DiaClient.Metier.Bridge.Internal;
using BRIDATO.DiaClient.Metier.Bridge;
using System.Threading.Tasks;
using System;
using BRIDATO.DiaClient.Metier.DiaClient.Enums.Architecture;
using BRIDATO.DiaClient.Metier.Bridge.Enums;
using BRIDATO.DiaClient.Metier.DiaClient.Utils;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;
using BRIDATO.Util;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Token;

namespace BRIDATO.DiaClient.Metier.DiaClient.Objet.Architecture
{
    [Serializable]
    public class BRIDATOObjetArchitectureISuite : BRIDATOObjetArchitectureBase
    {
        public BRIDATOObjetVersion Version { get; set; } = new BRIDATOObjetVersion();
        public string URLPortailClient { get; set; }
        public string URLPortailCollaborateur { get; set; }
        public string URLMobile { get; set; }
        public string URLApiRest { get; set; }
        public string URLBase { get; set; }
        public string CNX { get; set; }
        public string RepertoireInstallation { get; set; }
        public string Serveur { get; set; }
        public string IP { get; set; }
        public List<BRIDATOObjetArchitectureConnexion> connexions { get; set; }

        /// <summary>
        /// The version argument is stored as the installed version; connexions starts as an empty
        /// list, so it is never null after construction.
        /// </summary>
        public BRIDATOObjetArchitectureISuite(BRIDATOBddDiaClientCnx cnxDia, string version, bool initConnexions = true)
        {
            BRIDATOMetieriIxviNex metierISuite = new BRIDATOMetieriIxviNex(cnxDia);
            URLBase = metierISuite.RecupererUrlWeb();
            URLMobile = metierISuite.RecupererUrliIxviNexMobile();
            // The API address is turned into its Swagger page by appending "/swagger".
            URLApiRest = metierISuite.RecupererUrlAPI() + "/swagger";
            URLPortailClient = metierISuite.RecupererUrliIxviNex();
            // The collaborator portal is given the same URL as the client portal.
            URLPortailCollaborateur = URLPortailClient;
            CNX = cnxDia.CNX;

            Version.Installee = version;
            Type = BRIDATOEnumTypeArchitecture.ACDiIxviNex;

            // OpenSubKey returns null when the key is absent, so the install folder stays null on
            // a host without this installation.
            RegistryKey cleRegistre = Registry.LocalMachine.OpenSubKey("Software\\BRIDATO Groupe\\iIxviNex\\", false);
            RepertoireInstallation = cleRegistre?.GetValue("REPINST")?.ToString();

            Serveur = Dns.GetHostName();
            // Picks the first IPv4 address of the resolved host; IP stays null when the host has
            // no IPv4 address.
            IP = Dns.GetHostEntry(Serveur)?.AddressList?.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork)?.ToString();

            connexions = new List<BRIDATOObjetArchitectureConnexion>();

            // Passing false skips both network probes and leaves connexions empty.
            if (initConnexions)
                InitialiserConnexions(cnxDia);
        }

        private void InitialiserConnexions(BRIDATOBddDiaClientCnx cnxDia)
        {
            InitialiserConnextionBridge(cnxDia);
            InitialiserConnexionPic(cnxDia);
        }

        public void InitialiserConnextionBridge(BRIDATOBddDiaClientCnx cnxDia)
        {
            BRIDATOMetierBridge metierBridge = new BRIDATOMetierBridge(cnxDia);

            // Blocks the caller until the communication check completes.
            BRIDATOEnumCommunicationStatut statut = metierBridge.ValiderCommunication().ConfigureAwait(false).GetAwaiter().GetResult();

            // The global status is OK only for a fully OK check. A network problem makes Réseau KO
            // and the configuration and authentication entries NonMesurable, since they cannot be
            // checked without the network. For example, ProblemeAuthentification gives global KO,
            // Réseau OK, both configuration entries OK and Authentification KO. A status not
            // listed here gives global KO and every other entry OK.
            connexions.Add(new BRIDATOObjetArchitectureConnexion
            {
                typeConnexion = BRIDATOEnumArchitectureConnexionType.Bridge,
                modeBacASable = metierBridge.ModeBacASable,
                url = metierBridge.UrlBridge,
                statuts = new Dictionary<string, BRIDATOEnumArchitectureConnexionStatut>
                {
                    { "Fonctionnement global", statut == BRIDATOEnumCommunicationStatut.OK ? BRIDATOEnumArchitectureConnexionStatut.OK : BRIDATOEnumArchitectureConnexionStatut.KO },
                    { "Réseau", statut == BRIDATOEnumCommunicationStatut.ProblemeReseau ? BRIDATOEnumArchitectureConnexionStatut.KO : BRIDATOEnumArchitectureConnexionStatut.OK},
                    { "Configuration présente", statut == BRIDATOEnumCommunicationStatut.ProblemeConfigurationAbsente ? BRIDATOEnumArchitectureConnexionStatut.KO : statut == BRIDATOEnumCommunicationStatut.ProblemeReseau ? BRIDATOEnumArchitectureConnexionStatut.NonMesurable : BRIDATOEnumArchitectureConnexionStatut.OK},
                    { "Configuration valide", statut == BRIDATOEnumCommunicationStatut.ProblemeConfiguration ? BRIDATOEnumArchitectureConnexionStatut.KO : statut == BRIDATOEnumCommunicationStatut.ProblemeReseau ? BRIDATOEnumArchitectureConnexionStatut.NonMesurable : BRIDATOEnumArchitectureConnexionStatut.OK},
                    { "Authentification", statut == BRIDATOEnumCommunicationStatut.ProblemeAuthentification ? BRIDATOEnumArchitectureConnexionStatut.KO : statut == BRIDATOEnumCommunicationStatut.ProblemeReseau ? BRIDATOEnumArchitectureConnexionStatut.NonMesurable : BRIDATOEnumArchitectureConnexionStatut.OK},
                }
            });
        }

        /// <summary>
        /// Adds a single accessibility status for PIC. If creating BRIDATOMetierPIC throws
        /// BRIDATOException, no PIC entry is added at all, so connexions may then hold only the
        /// Bridge entry. Other exceptions from that constructor are not caught.
        /// </summary>
        public void InitialiserConnexionPic(BRIDATOBddDiaClientCnx cnxDia)
        {
            BRIDATOMetierPIC metierPic;
            try
            {
                metierPic = new BRIDATOMetierPIC(cnxDia);
            }
            catch (BRIDATOException)
            {
                return;
            }

            bool estAccessible;
            try
            {
                // Task.Run puts the token request on a thread-pool thread before the blocking
                // wait.
                GenererTokenReponse token = Task.Run(() => metierPic.RecupererTokenBRIDATO()).GetAwaiter().GetResult();
                // PIC counts as accessible only when a token is returned with a non-empty access
                // token.
                estAccessible = token != null && !string.IsNullOrEmpty(token.AccessToken);
            }
            catch (Exception)
            {
                // Any failure while requesting the token is recorded as KO instead of stopping
                // construction.
                estAccessible = false;
            }

            connexions.Add(new BRIDATOObjetArchitectureConnexion
            {
                typeConnexion = BRIDATOEnumArchitectureConnexionType.PIC,
                modeBacASable = metierPic.ModeBacASable,
                url = metierPic.UrlPic,
                statuts = new Dictionary<string, BRIDATOEnumArchitectureConnexionStatut>
                {
                    { "Accessibilité", estAccessible ? BRIDATOEnumArchitectureConnexionStatut.OK : BRIDATOEnumArchitectureConnexionStatut.KO }
                }
            });
        }
    }
}
