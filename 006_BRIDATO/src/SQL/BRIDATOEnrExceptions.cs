/*
 * Declares two serialisable BRIDATOException subclasses, one for an invalid date and one for an
 * invalid time, each passing its message to the base.
 */
using System;
using BRIDATO.Util;

namespace BRIDATO.SQL
{
    [Serializable()]
    public class BRIDATOEnrExceptionDateInvalide : BRIDATOException
    {
        public BRIDATOEnrExceptionDateInvalide(string psMessage) : base(psMessage)
        {
        }
    }

    [Serializable()]
    public class BRIDATOEnrExceptionHeureInvalide : BRIDATOException
    {
        public BRIDATOEnrExceptionHeureInvalide(string psMessage) : base(psMessage)
        {
        }
    }


}
