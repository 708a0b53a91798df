// ACDSECU et ACDSECU.SQL sont les anciens noms des espaces BRIDATO et BRIDATO.SQL, encore cités par
// des appelants (using ACDSECU; using ACDSECU.SQL;) : un type interne suffit à les faire exister.
namespace ACDSECU
{
    internal static class EspaceBRIDATO { }
}

namespace ACDSECU.SQL
{
    internal static class EspaceBRIDATOSQL { }
}
