#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Enumération des types possibles.
    /// </summary>
    public enum BRIDATOEnumTypeEvenementLie
    {
        /// <summary>
        /// These values are stored as TEVE_CODE in the table, so renumbering or reordering them
        /// would misread existing rows.
        /// </summary>
        _OBJ_TYPE_EVENEMENT = 1,  /// <summary>NE PAS TOUCHER A CES VALEUR : UTILISER POUR TEVE_CODE DANS LA TABLE !!!</summary>
        _OBJ_TYPE_MAIL = 2,
        _OBJ_TYPE_DOCUMENT = 3,
        _OBJ_TYPE_TACHE = 4,
        _OBJ_TYPE_ALARME = 5,
        _OBJ_TYPE_TEMPS = 6,
        _OBJ_TYPE_OBLIGATION = 7,
        /// <summary>
        /// The trailing comma is allowed; append new kinds with the next free number rather than
        /// reusing one.
        /// </summary>
        _OBJ_TYPE_CHARGE = 8,
    }
}
