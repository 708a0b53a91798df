/*
 * Four states numbered 0 to 3. Each label matches its member name except Avertissement, whose
 * Description is Attention.
 */
using System;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum
{
    public enum BRIDATOEnumIndicateurEtat
    {
        [System.ComponentModel.Description("Aucun")]
        Aucun = 0,
        [System.ComponentModel.Description("Valide")]
        Valide = 1,
        [System.ComponentModel.Description("Attention")]
        Avertissement = 2,
        [System.ComponentModel.Description("Critique")]
        Critique = 3
    }
}
