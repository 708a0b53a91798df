/*
 * Seven summary types numbered 0 to 6. Aucun is 0, so it is what an unassigned field of this type
 * holds.
 */
namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum
{
    public enum BRIDATOEnumTypeResume
    {
        Aucun = 0,
        IndicateurSimple = 1,
        IndicateurAvecSousIndicateurs = 2,
        IndicateurAvecSousIndicateursSelectionnables = 3,
        MultiIndicateurs = 4,
        JaugeCercle = 5,
        Camembert = 6
    }
}
