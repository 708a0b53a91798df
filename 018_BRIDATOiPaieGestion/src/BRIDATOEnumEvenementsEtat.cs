using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Etats possibles des evenements
    /// </summary>
    public enum BRIDATOEnumEvenementsEtat
    {
        /// <summary>
        /// _TOUS is a filter value meaning no state condition; it is not a state stored on an
        /// event.
        /// </summary>
        _TOUS = 0,
        _CREE = 1, //CREE, 
        _VALIDE = 2, //VALIDE
        _RECUPERE = 3, //RECUPERE - TRAITE
        _CREE_ISALARIE = 4, //CREE Avec ISUITEEMPLOYE
        /// <summary>
        /// States 4 to 6 come from the employee self-service side.
        /// </summary>
        _ACCEPTE_iSALARIE = 5, //ACCEPTE EN ETAT PRCOV AVEC ISUITEEMPLOYE
        _REFUSE_ISALARIE = 6 //REFUSE ETAT DEPLACE AVEC ISUITEEMPLOYE
    }
}
