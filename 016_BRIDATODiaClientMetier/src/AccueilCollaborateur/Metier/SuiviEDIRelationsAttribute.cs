/*
 * Ties each BRIDATOSuiviEDI enum field to a set of production families and reads that set back by
 * reflection from an enum value.
 */
using BRIDATO.DiaClient.Metier.Avancement.Enum;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Metier
{
    /// <summary>
    /// Placed on BRIDATOSuiviEDI members to list the production families each tracking state
    /// relates to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class SuiviEDIRelationsAttribute : Attribute
    {
        public BRIDATOCodeFamilleEnum[] Related { get; }

        /// <summary>
        /// With no arguments, params makes Related an empty array rather than null.
        /// </summary>
        public SuiviEDIRelationsAttribute(params BRIDATOCodeFamilleEnum[] related)
        {
            Related = related;
        }

        public static SuiviEDIRelationsAttribute RecupererAttribut(BRIDATOSuiviEDI myEnum)
        {
            // Finds the enum field named by the value's ToString and returns null when that field
            // carries no attribute; if no field has that name, GetField returns null and the call
            // throws.
            return ((SuiviEDIRelationsAttribute[])myEnum.GetType().GetField(myEnum.ToString()).GetCustomAttributes(typeof(SuiviEDIRelationsAttribute), false))
                .FirstOrDefault();
        }
    }
}
