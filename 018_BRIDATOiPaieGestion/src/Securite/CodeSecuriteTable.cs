/*
 * WUSERDRT_I_TYPE values; the negative Motif_Absence also matches WUSER_ID 0 rows.
 */
namespace BRIDATO.iPaie.Gestion.Securite
{
    public enum CodeSecuriteTable
    {
        Fonctions = 1,
        Etablissement = 2,
        Service = 3,
        Categorie = 4,
        Motif_Absence = -1
    }
}
