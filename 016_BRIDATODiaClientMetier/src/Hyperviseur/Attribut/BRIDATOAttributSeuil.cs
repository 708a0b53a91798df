/*
 * Attribute that tags BRIDATOEnumSeuil members with their production area, input control and mask;
 * RecupererAttribut reads it from the enum field through reflection.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Attribut
{
    public class BRIDATOAttributSeuil : Attribute
    {
        public BRIDATOEnumIndicateurProduction Production { get; set; }

        public BRIDATOEnumSeuilControleSaisie ControleSaisie { get; set; }

        public BRIDATOEnumSeuilMasqueSaisie MasqueSaisie { get; set; }

        public static BRIDATOAttributSeuil RecupererAttribut(BRIDATOEnumSeuil identifiant)
        {
            // Null for an untagged member; an undefined value has no field, so this throws.
            return (identifiant.GetType().GetField(identifiant.ToString()).GetCustomAttributes(typeof(BRIDATOAttributSeuil), false) as BRIDATOAttributSeuil[]).FirstOrDefault();
        }
    }
}
