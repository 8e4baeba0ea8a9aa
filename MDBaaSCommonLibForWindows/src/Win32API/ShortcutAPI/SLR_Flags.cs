/*
 * Bit flags for IShellLink.Resolve that control UI, searching and link updating.
 */
using System;

namespace MDBaaSCommonLibForWindows.Win32API.ShortcutAPI
{
    [Flags]
    public enum SLR_FLAGS : uint
    {
        NO_UI = 0x00000001,
        ANY_MATCH = 0x00000002,
        UPDATE = 0x00000004,
        NOUPDATE = 0x00000008,
        NOSEARCH = 0x00000010,
        NOTRACK = 0x00000020,
        NOLINKINFO = 0x00000040,
        INVOKE_MSI = 0x00000080,
        /// <summary>
        /// 0x101 also contains the NO_UI bit (0x1).
        /// </summary>
        UI_WITH_MSG_PUMP = 0x00000101
    }
}
