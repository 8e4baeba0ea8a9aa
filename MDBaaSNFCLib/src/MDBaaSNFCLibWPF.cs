/*
 * Sequential layouts that mirror the native structures the reader library passes with its
 * card-found message. DEVICE_INFO is the common header, and its target_device decides which layout
 * applies to the data starting at dev_info. The one-element RD, ATTRIB, ATS and dev_info arrays
 * marshal only their first byte, even when a preceding size field is larger.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Default packing puts three padding bytes after id, so target_number sits at offset 4 and NFCID2
/// at offset 8.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct DEVICE_DATA_NFC_18092_212_424K
{
    public byte id;
    public uint target_number;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] NFCID2;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] Pad;
    public byte RD_size;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] RD;
}

[StructLayout(LayoutKind.Sequential)]
public struct DEVICE_DATA_NFC_14443B_106K
{
    public uint target_number;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] ATQB;
    public byte ATTRIB_size;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] ATTRIB;
}

[StructLayout(LayoutKind.Sequential)]
public struct DEVICE_DATA_NFC_14443A_18092_106K
{
    public uint target_number;
    public UInt16 sens_res;
    public byte sel_ers;
    public byte NFCID1_size;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[] NFCID1;
    public byte ATS_size;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] ATS;
}

/// <summary>
/// MessageHandler reads this header at the LParam address and finds the type-specific data at the
/// offset of dev_info.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct DEVICE_INFO
{
    public uint target_device;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
    public byte[] dev_info;
}
