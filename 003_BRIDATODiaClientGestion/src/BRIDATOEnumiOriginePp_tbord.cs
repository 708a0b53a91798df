#region Using Directives


#endregion

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// code venant de la table ExpertPPT
    /// </summary>
    public enum BRIDATOEnumiOriginePp_tbord
    {
        /// <summary>
        /// Each value matches a PPP_ITYPE code; _ACDPAIE also covers a null PPP_ITYPE, which is
        /// when PPT_TCOMPORTEMENT2 is null.
        /// </summary>
        _DIAPAIE      =  1,   // PPP_ITYPE = 1    // PPT_TCOMPORTEMENT2 est non null    
        _SALAIREEXPERT = 2,   // PPP_ITYPE = 2    // PPT_TCOMPORTEMENT2 est non null           
        _ACDPAIE      =  3,   // PPP_ITYPE à 3 ou Null    //  PPT_TCOMPORTEMENT2 est Null    
    }
}
