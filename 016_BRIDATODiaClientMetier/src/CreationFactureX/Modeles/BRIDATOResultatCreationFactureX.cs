using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

namespace BRIDATO.DiaClient.Metier.CreationFactureX.Modeles
{
    /// <summary>
    /// Résultat de la création d'une facture Factur-X : les anomalies relevées, le message à notifier
    /// et, sans anomalie et si demandé, le XML CII.
    /// </summary>
    public class BRIDATOResultatCreationFactureX
    {
        public BRIDATOEnumProfilFactureX Profil { get; set; }

        public List<BRIDATOAnomalieFactureX> Anomalies { get; set; }

        /// <summary>Vide lorsqu'il n'y a rien à notifier.</summary>
        public string MessageErreur { get; set; }

        /// <summary>XML CII en UTF-8 ; null si non demandé ou en cas d'anomalie.</summary>
        public byte[] Xml { get; set; }
    }
}
