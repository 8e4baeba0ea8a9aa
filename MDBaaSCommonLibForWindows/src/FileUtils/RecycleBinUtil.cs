using MDBaaSCommonLibForWindows.WindowUtil;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace MDBaaSCommonLibForWindows.FileUtils
{
    public static class RecycleBinUtil
    {
        public static void DeleteFileIntoRecycleBin(Window window,string file,string process_title) {
            DeleteFileIntoRecycleBin(WindowHandleUtil.GetWindowHandleFromWPFWindow(window), file, process_title);
        }

        public static void DeleteFileIntoRecycleBin(Visual visual, string file, string process_title)
        {
            DeleteFileIntoRecycleBin(WindowHandleUtil.GetWindowHandleFromVisual(visual), file, process_title);
        }

        /// <summary>
        /// Sends a single file or folder to the recycle bin without a prompt or progress window;
        /// the return code of SHFileOperation is discarded, so failures go unreported.
        /// </summary>
        public static void DeleteFileIntoRecycleBin(IntPtr hwnd,string file, string process_title) {
            SHFILEOPSTRUCT shf = new SHFILEOPSTRUCT();
            shf.hwnd = hwnd;
            shf.wFunc = FOFunc.FO_DELETE;
            // pFrom is a list of strings each ending in NUL and ended by an extra NUL; the
            // marshaller adds one more, so "a.txt" becomes "a.txt\0\0\0".
            shf.pFrom = file + "\0\0";
            shf.pTo = null;
            // FOF_ALLOWUNDO is what makes FO_DELETE recycle instead of deleting permanently.
            shf.fFlags = FOFlags.FOF_ALLOWUNDO | FOFlags.FOF_NOCONFIRMATION | FOFlags.FOF_SILENT;
            shf.fAnyOperationsAborted = false;
            shf.hNameMappings = IntPtr.Zero;
            shf.lpszProgressTitle = process_title;

            SHFileOperation(ref shf);
        }

        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);
        
        public enum FOFunc : uint
        {
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004,
        }

        /// <summary>
        /// ushort matches the native FILEOP_FLAGS width; changing it shifts every later field of
        /// the struct.
        /// </summary>
        public enum FOFlags : ushort
        {
            FOF_MULTIDESTFILES = 0x0001,
            FOF_CONFIRMMOUSE = 0x0002,
            FOF_SILENT = 0x0004,  // don't create progress/report
            FOF_RENAMEONCOLLISION = 0x0008,
            FOF_NOCONFIRMATION = 0x0010,  // Don't prompt the user.
            FOF_WANTMAPPINGHANDLE = 0x0020,  // Fill in SHFILEOPSTRUCT.hNameMappings Must be freed using SHFreeNameMappings
            FOF_ALLOWUNDO = 0x0040,  // Enable undo including Recycle behavior for IFileOperation::Delete()
            FOF_FILESONLY = 0x0080,  // Only operate on the files specified
            FOF_SIMPLEPROGRESS = 0x0100,  // means don't show names of files
            FOF_NOCONFIRMMKDIR = 0x0200,  // don't confirm making any needed dirs
            FOF_NOERRORUI = 0x0400,  // don't put up error UI
            FOF_NOCOPYSECURITYATTRIBS = 0x0800,  // Don't copy file security attributes
            FOF_NORECURSION = 0x1000,  // Don't recurse into directories for operations that would recurse
            FOF_NO_CONNECTED_ELEMENTS = 0x2000,  // Don't operate on connected file elements.
            FOF_WANTNUKEWARNING = 0x4000,  // During delete operation, warn if about to delete a file (rather than move to Recycle Bin)
            FOF_NORECURSEREPARSE = 0x8000,
        }

        /// <summary>
        /// Field order and types must match the native SHFILEOPSTRUCTW layout exactly; bool is
        /// marshalled as a 4-byte BOOL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public FOFunc wFunc;
            [MarshalAs(UnmanagedType.LPWStr)] public string pFrom;
            [MarshalAs(UnmanagedType.LPWStr)] public string pTo;
            public FOFlags fFlags;
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            [MarshalAs(UnmanagedType.LPWStr)] public string lpszProgressTitle;
        }

    }


}
