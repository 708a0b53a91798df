using System;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums {

    /// <summary>
    /// Un attribut personnalisé pour faire le liens entre un type de facture (BRIDATOEnumTypeFacture) et un type i-DEPOT 
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class BRIDATOAttributFamilleTypeIDepot : Attribute {

        public BRIDATOAttributFamilleTypeIDepot(BRIDATOEnumFamilleType famille) {
            Famille = famille;
        }


        public BRIDATOEnumFamilleType Famille { get; }

        /// <summary>
        /// Récupère la famille i-Dépot associée à un type de facture.
        /// </summary>
        /// <param name="typeFacture">Type de la facture</param>
        /// <exception cref="BRIDATOException">Si aucun type n'est trouvé</exception>
        /// <returns></returns>
        public static BRIDATOEnumFamilleType RecupererFamille(BRIDATOEnumTypeFacture typeFacture) {
            // Reflection on the enum field named by ToString(). A value outside the declared
            // members gives no field, so GetField returns null and the chain throws before the ??
            // is reached.
            var familleAttribut = typeFacture.GetType()
                                                    .GetField(typeFacture.ToString())
                                                    .GetCustomAttributes(typeof(BRIDATOAttributFamilleTypeIDepot), false)
                                                    .Cast<BRIDATOAttributFamilleTypeIDepot>()
                                                    .FirstOrDefault() ??
                                                    throw new BRIDATOException($"Aucune famille i-Dépôt associée au type de facture {typeFacture}.");
            return familleAttribut.Famille;
        }

        /// <summary>
        /// Récupère le type de facture à partir d'une famille i-Dépot
        /// </summary>
        /// <param name="famille">Famille</param>
        /// <returns>null si aucun type associé</returns>
        public static BRIDATOEnumTypeFacture? RecupererTypeFacture(BRIDATOEnumFamilleType famille) {
            // Linear scan in declaration order. The first type whose family matches wins, so two
            // types sharing a family always resolve to the earlier one. Every enum member must
            // carry the attribute, otherwise RecupererFamille throws here instead of this method
            // returning null.
            foreach (BRIDATOEnumTypeFacture typeFacture in Enum.GetValues(typeof(BRIDATOEnumTypeFacture))) {
                if (RecupererFamille(typeFacture) == famille) {
                    return typeFacture;
                }
            }

            return null;
        }
    }

}
