/*
 * Turns an address-to-correspondent link record into its type, correspondent and function label,
 * and supplies an equality comparer so such links can be deduplicated, for example in a HashSet.
 */
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Gestion
{
    public class BRIDATOAdrCorresp
    {
        public class BRIDATOAdrCorrespComparer : IEqualityComparer<BRIDATOAdrCorresp>
        {
            public bool Equals(BRIDATOAdrCorresp x, BRIDATOAdrCorresp y)
            {
                // Two links that both lack a correspondent count as equal whatever their function,
                // and GetHashCode gives them one shared value, so the comparer stays consistent.
                if (x.oCorresp == null && y.oCorresp == null)
                    return true;
                if (x.oCorresp == null || y.oCorresp == null)
                    return false;
                // Type is ignored: links are equal when they share the correspondent id and the
                // function label.
                return x.oCorresp.idId == y.oCorresp.idId
                    && x.fonction == y.fonction;
            }

            public int GetHashCode(BRIDATOAdrCorresp obj)
            {
                if (obj.oCorresp == null)
                    return "NULL".GetHashCode();
                object id = obj.oCorresp.idId;
                // The hashes are summed, with a null id or function hashed as the text "NULL".
                return (id != null ? id.GetHashCode() : "NULL".GetHashCode()) +
                        (obj.fonction != null ? obj.fonction.GetHashCode() : "NULL".GetHashCode());
            }
        }

        public BRIDATOEnumTypeCorrespondant type;
        public BRIDATOEnrCorresp oCorresp;
        public string fonction;

        public BRIDATOAdrCorresp(BRIDATOEnrAdr_cor adrcor)
        {
            // If the integer does not parse to an enum value, TryParse leaves type at its default.
            Enum.TryParse(adrcor.iType.ToString(), out type);
            oCorresp = adrcor.oCorresp;
            // The linked function's label wins, and the free-text label is only used when no
            // function is linked.
            fonction = adrcor.oFonction == null ? adrcor.sAdrCorFoncLibelle : adrcor.oFonction.sLibelle;
        }
    }
}
