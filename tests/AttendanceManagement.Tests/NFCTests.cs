/*
 * Builds by hand the unmanaged device record a find message carries, passes it straight to a
 * MessageHandler, and checks that NFCMonitor raises NewCardRecognizedEvent with the card's NFCID2
 * as hyphen-separated hex.
 */
using System;
using System.Runtime.InteropServices;
using MDBaaSNFCLib;
using Xunit;

namespace AttendanceManagement.Tests
{
    public class NFCTests
    {
        [Fact]
        public void FindMessageRaisesTheCardIDOfAFeliCaCard()
        {
            const int FIND_MESSAGE = 0xC100;
            var monitor = new NFCMonitor();
            string recognized = null;
            monitor.NewCardRecognizedEvent += (sender, e) => recognized = e.NFCID;

            // The buffer is laid out as DEVICE_INFO: the device type as an int at offset 0, then
            // the card data at the dev_info offset.
            IntPtr device_info = Marshal.AllocHGlobal(64);
            try
            {
                Marshal.WriteInt32(device_info, (int)NFCMonitor.DEVICE_TYPE_NFC_18092_212K);
                var card = new DEVICE_DATA_NFC_18092_212_424K
                {
                    NFCID2 = new byte[] { 0x01, 0x2E, 0x3C, 0x4D, 0x5A, 0x6B, 0x7C, 0x8D },
                    Pad = new byte[8],
                    RD = new byte[1],
                };
                // OffsetOf finds where dev_info sits, so the offset is not hard-coded. fDeleteOld
                // is false because the buffer is fresh and holds nothing to free.
                Marshal.StructureToPtr(card, device_info + (int)Marshal.OffsetOf<DEVICE_INFO>("dev_info"), false);

                // The record is passed as the third argument, with IntPtr.Zero before it. The
                // assert after the buffer is freed relies on the event being raised during this
                // call.
                new MessageHandler(FIND_MESSAGE, FIND_MESSAGE + 1).messageHandlerFunc(monitor, new MessageReceivedEventArgs(FIND_MESSAGE, IntPtr.Zero, device_info));
            }
            finally
            {
                Marshal.FreeHGlobal(device_info);
            }

            // Each of the eight bytes appears as two upper-case hex digits, joined by hyphens.
            Assert.Equal("01-2E-3C-4D-5A-6B-7C-8D", recognized);
        }
    }
}
