/*
 * Numeric codes for the client an attendance record came from, and for whether the record marks an
 * entry or an exit.
 */
namespace HRProxyClient
{
    public enum UserAttendanceClientTypeEnum
    {
        DEFAULT = 0,
        WINAPPFELICA = 1,
        WINAPPMANUAL = 2,
        WEBMANUAL = 3,
        ANDROIDAPPMANUAL = 4,
    }

    public enum UserAttendanceEventTypeEnum
    {
        DEFAULT = 0,
        ENTER = 1,
        EXIT = 2,
    }
}
