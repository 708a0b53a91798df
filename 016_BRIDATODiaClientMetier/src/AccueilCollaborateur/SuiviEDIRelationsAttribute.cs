/*
 * Attaches BRIDATOCodeFamilleEnum families to the fields of the BRIDATOSuiviEDI enum and reads
 * them back at run time through reflection on the enum field.
 */
using BRIDATO.DiaClient.Metier.Avancement.Enum;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur
{
    /// <summary>
    /// Lists the BRIDATOCodeFamilleEnum families linked to a BRIDATOSuiviEDI value; one per
    /// field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class SuiviEDIRelationsAttribute : Attribute
    {
        public BRIDATOCodeFamilleEnum[] Related { get; }

        public SuiviEDIRelationsAttribute(params BRIDATOCodeFamilleEnum[] related)
        {
            Related = related;
        }

        /// <summary>
        /// Looks up the enum field whose name is the value's ToString() and returns its single
        /// attribute, or null if the field has none. For a value with no named field, GetField
        /// returns null and the chained call throws NullReferenceException.
        /// </summary>
        public static SuiviEDIRelationsAttribute RecupererAttribut(BRIDATOSuiviEDI myEnum)
        {
            return ((SuiviEDIRelationsAttribute[])myEnum.GetType()
                    .GetField(myEnum.ToString())
                    .GetCustomAttributes(typeof(SuiviEDIRelationsAttribute), false))
                .FirstOrDefault();
        }
    }
}
