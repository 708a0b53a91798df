/*
 * Holds a single integer constant, CurrentVersion, with the value 7.
 */
using System;

namespace BRIDATO.BaseSyteme.Gestion
{
    public class VersionBase
    {
        public const Int32 CurrentVersion = 7;
    }
}
