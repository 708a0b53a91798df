using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    }
