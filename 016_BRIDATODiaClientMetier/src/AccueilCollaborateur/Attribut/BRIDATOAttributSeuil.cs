using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum.Seuil;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Attribut
{
    /// <summary>
    /// Placé sur les membres de BRIDATOEnumSeuil : domaine du seuil, contrôle et masque de saisie.
    /// </summary>
    public class BRIDATOAttributSeuil : Attribute
    {
        /// <summary>
        /// These are set as named arguments; unset ones keep their enum's zero value.
        /// </summary>
        public BRIDATOEnumProduction Production { get; set; }

        public BRIDATOEnumSeuilControleSaisie ControleSaisie { get; set; }

        public BRIDATOEnumSeuilMasqueSaisie MasqueSaisie { get; set; }

        /// <summary>
        /// An undefined value throws, and a member without the attribute gives null.
        /// </summary>
        public static BRIDATOAttributSeuil RecupererAttribut(BRIDATOEnumSeuil identifiant)
        {
            return (identifiant.GetType().GetField(identifiant.ToString()).GetCustomAttributes(typeof(BRIDATOAttributSeuil), false) as BRIDATOAttributSeuil[]).FirstOrDefault();
        }
    }
}
