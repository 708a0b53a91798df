/*
 * String constants whose values equal their names; because they are const, their values are
 * compiled into every caller, so changing one means those callers must be rebuilt.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public static class TypeRecoTiers
    {
        public const string DATE = "DATE";
        public const string AVOIR = "AVOIR";
        public const string PIECE = "PIECE";
        public const string HT = "HT";
        public const string TTC = "TTC";
        public const string TVA = "TVA";
        public const string SEPFACT = "SEPFACT";
    }
}
