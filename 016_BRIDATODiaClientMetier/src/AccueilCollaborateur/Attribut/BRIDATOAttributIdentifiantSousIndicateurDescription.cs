using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Attribut
{
    /// <summary>
    /// Placé sur les membres de BRIDATOEnumIdentifiantSousIndicateur : libellé au singulier et au pluriel.
    /// </summary>
    public class BRIDATOAttributIdentifiantSousIndicateurDescription : Attribute
    {
        public string DescriptionSingulier { get; }

        public string DescriptionPluriel { get; }

        public BRIDATOAttributIdentifiantSousIndicateurDescription(string descriptionSingulier, string descriptionPluriel)
        {
            DescriptionSingulier = descriptionSingulier;
            DescriptionPluriel = descriptionPluriel;
        }

        /// <summary>
        /// The identifier must be a named member. An undefined value has no field, so GetField
        /// returns null and the call throws. A member without the attribute gives null.
        /// </summary>
        public static BRIDATOAttributIdentifiantSousIndicateurDescription RecupererAttribut(BRIDATOEnumIdentifiantSousIndicateur identifiant)
        {
            return (identifiant.GetType().GetField(identifiant.ToString()).GetCustomAttributes(typeof(BRIDATOAttributIdentifiantSousIndicateurDescription), false) as BRIDATOAttributIdentifiantSousIndicateurDescription[]).FirstOrDefault();
        }
    }
}
