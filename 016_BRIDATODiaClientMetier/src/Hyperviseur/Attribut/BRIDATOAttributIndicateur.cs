/*
 * Attribute that tags each BRIDATOEnumIndicateur member with its production, groups, module and
 * flags, read back through reflection.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Attribut
{
    public class BRIDATOAttributIndicateur : Attribute
    {
        public BRIDATOEnumIndicateurProduction Production { get; set; }

        public BRIDATOEnumIndicateurGroupeFonctionnel GroupeFonctionnel { get; set; }

        public BRIDATOEnumIndicateurGroupeVisuel GroupeVisuel { get; set; }

        public BRIDATOEnumProductionModule Module { get; set; }

        public bool Alerte { get; set; }

        public bool Graphique { get; set; }

        public bool Notification { get; set; }

        public BRIDATOAttributIndicateur()
        {

        }

        public static BRIDATOAttributIndicateur RecupererAttribut(Superviseur.Enum.BRIDATOEnumIndicateur myEnum)
        {
            // Returns null for a member without the attribute; an undefined value has no field, so
            // GetField returns null and the call throws.
            return ((BRIDATOAttributIndicateur[])myEnum.GetType().GetField(myEnum.ToString()).GetCustomAttributes(typeof(BRIDATOAttributIndicateur), false)).FirstOrDefault();
        }
    }
}
