/*
 * Defines three status values with the fixed integer codes 0, 1 and 2.
 */
namespace BRIDATO.BaseSysteme.Gestion.Log.Enum
{
    public enum BRIDATOEnumStatutActionAdminMySQL
    {
        Parametre = 0 ,
        NonParametre =1,
        NonApplicable =2
    }

}
