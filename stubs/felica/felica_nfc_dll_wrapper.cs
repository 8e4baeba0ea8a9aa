// Stand-in for felica_nfc_dll_wrapper, the card reader library's wrapper around its native DLL.
// The reader is a device that cannot be attached here. This stand-in holds only the members that
// NFCMonitor and MessageHandler call: the reader answers present, every call succeeds, no card is
// ever reported (no find message is ever posted) and the last error is zero.
using System;
using System.Text;

public class felica_nfc_dll_wrapper
{
    public bool FeliCaLibNfcInitialize() { return true; }

    public bool FeliCaLibNfcOpen(StringBuilder port_name) { return true; }

    public bool FeliCaLibNfcSetPollCallbackParameters(IntPtr window_handle, string find_message, string enable_message) { return true; }

    public bool FeliCaLibNfcStartPollMode(uint device_type) { return true; }

    public bool FeliCaLibNfcStopPollMode() { return true; }

    public bool FeliCaLibNfcStartDevAccess(uint target_number) { return true; }

    public bool FeliCaLibNfcStopDevAccess(uint stop_mode) { return true; }

    public bool FeliCaLibNfcThru(byte[] command, ushort command_size, byte[] response, ref ushort response_size)
    {
        response_size = 0;
        return true;
    }

    public bool FeliCaLibNfcClose() { return true; }

    public bool FeliCaLibNfcUninitialize() { return true; }

    public bool FeliCaLibNfcGetLastError(uint[] error_info)
    {
        Array.Clear(error_info, 0, error_info.Length);
        return true;
    }
}
