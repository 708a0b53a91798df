using BRIDATO.SQL;
using System;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Numeric values of the two modes, 1 for Gzip and 2 for Dump.
    /// </summary>
    [CLSCompliant(false)]
    public enum BRIDATOEnumMode
    {
        /// <summary>
        /// 1 Mode Gzip : _GZIP gives a .gz file through gzip.exe, _DUMP a plain .sql file.
        /// </summary>
        _GZIP = 1,
        /// <summary>
        /// 2 Mode Dump
        /// </summary>
        _DUMP = 2,
        /// <summary>
        /// Restauration d'une sauvegarde .gz remplaçant la base
        /// </summary>
        Remplace = _GZIP
    }
}
