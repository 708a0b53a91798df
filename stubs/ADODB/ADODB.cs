// Stand-in for the ADODB COM interop types (Microsoft ActiveX Data Objects, adodb.dll), which are
// not available here: only the types that BRIDATO (006) names in its ADO event handlers. ADODB.Error
// is embedded in 006 itself.
namespace ADODB
{
    public interface Connection
    {
        void Close();
    }
    public interface Command { }
    public interface Recordset { }

    public enum EventStatusEnum
    {
        adStatusOK = 1,
        adStatusErrorsOccurred = 2,
        adStatusCantDeny = 3,
        adStatusCancel = 4,
        adStatusUnwantedEvent = 5
    }

    public enum EventReasonEnum
    {
        adRsnAddNew = 1,
        adRsnDelete = 2,
        adRsnUpdate = 3,
        adRsnUndoUpdate = 4,
        adRsnUndoAddNew = 5,
        adRsnUndoDelete = 6,
        adRsnRequery = 7,
        adRsnResynch = 8,
        adRsnClose = 9,
        adRsnMove = 10,
        adRsnFirstChange = 11,
        adRsnMoveFirst = 12,
        adRsnMoveNext = 13,
        adRsnMovePrevious = 14,
        adRsnMoveLast = 15
    }
}
