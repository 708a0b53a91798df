using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum
{
    /// <summary>
    /// Tags members of BRIDATOEnumIndicateur with their production, module, threshold and title so
    /// a dashboard indicator can be described from its enum value alone.
    /// </summary>
    public class BRIDATOAttributIndicateur : System.Attribute
    {
        public BRIDATOEnumProduction Production { get; set; }
        public BRIDATOEnumProductionModule Module { get; set; }
        public BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum.Seuil.BRIDATOEnumSeuil Seuil { get; set; }
        public string Titre { get; set; }

        /// <summary>
        /// Récupérer le attribut affecté à notre énum indicateur
        /// </summary>
        public static BRIDATOAttributIndicateur RecupererAttribut(BRIDATOEnumIndicateur myEnum)
        {
            // Looks up the field named by ToString(). A value that is not a declared member prints
            // as a number, so GetField returns null and the call throws NullReferenceException.
            var attribut = (BRIDATOAttributIndicateur[])myEnum.GetType().GetField(myEnum.ToString()).GetCustomAttributes(typeof(BRIDATOAttributIndicateur), false);
            // Returns null when the member carries no BRIDATOAttributIndicateur.
            return attribut.FirstOrDefault();
        }
    }
}
