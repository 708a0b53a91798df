/*
 * Metatypes numbered implicitly from 0 (Aucun) to 12 (Web); inserting a member in the middle
 * renumbers every member after it.
 */
#region Using Directives

using System;

#endregion

namespace BRIDATO.DiaClient.Gestion.Dossier.InfoPlus.Enum
{
    /// <summary>
    /// Enum des métatypes
    /// </summary>
    public enum BRIDATOEnumMetatype
    {
        Aucun,
        TextField,
        TextFieldMemo,
        Interrupteur,
        Combo,
        Adresse,
        CorrespondantInterne,
        CorrespondantExterne,
        RegimeFiscal,
        Collaborateur,
        TextFieldCalcule,
        Exercice,
        Web
    }
}
