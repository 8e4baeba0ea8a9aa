/*
 * Bit flags for IShellLink.GetPath, choosing the short, UNC or raw form of a target path.
 */
using System;

namespace MDBaaSCommonLibForWindows.Win32API.ShortcutAPI
{
    [Flags]
    public enum SLGP_FLAGS : uint
    {
        SHORTPATH = 0x00000001,
        UNCPRIORITY = 0x00000002,
        RAWPATH = 0x00000004
    }
}
