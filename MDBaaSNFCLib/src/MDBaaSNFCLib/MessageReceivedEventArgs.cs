/*
 * Event argument types: one carries a raw window message (ID, wParam, lParam) from NFCMonitor's
 * hook to MessageHandler, and the other gives subscribers a detected card's NFCID2 as bytes and as
 * hex text.
 */
using System;

namespace MDBaaSNFCLib
{
    /// <summary>
    /// NFCイベント情報
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        public readonly int Msg;
        public readonly IntPtr WParam;
        public readonly IntPtr LParam;

        public MessageReceivedEventArgs(int msg, IntPtr wParam, IntPtr lParam)
        {
            Msg = msg;
            WParam = wParam;
            LParam = lParam;
        }
    }

    public class NewCardRecognizedEventArgs : EventArgs
    {
        public readonly byte[] NFCIDByteArray;
        public readonly string NFCID;

        public NewCardRecognizedEventArgs(byte[] nfcid_byte_array, string nfcid)
        {
            NFCIDByteArray = nfcid_byte_array;
            NFCID = nfcid;
        }
    }
}
