/*
 * Receives the registered window messages that NFCMonitor forwards and acts on them. On the
 * card-found message it reads the DEVICE_INFO header from LParam. For 212K and 424K targets it
 * also reads the data that follows the header, raises the sender's NewCardRecognizedEvent with the
 * NFCID2, and then stops or starts device access according to the sender's MonitorMode.
 * DevAccessStarted records the outcome, and NFCMonitor.Cleanup reads it to decide whether to send
 * a command before shutting down.
 */
using MDBaaSCommonLib.Text;
using System;
using System.Runtime.InteropServices;

namespace MDBaaSNFCLib
{
    /// <summary>
    /// NFCの結果を受けて、このソースを記述したアプリケーションでの
    /// カードに対して通信を行うかどうかを判定するクラス
    /// </summary>
    public class MessageHandler
    {
        private static felica_nfc_dll_wrapper FeliCaNfcDllWrapperClass = new felica_nfc_dll_wrapper();

        /// <summary>
        /// Reset to false at the start of every message. It becomes true only after a successful
        /// FeliCaLibNfcStartDevAccess or on the reader-enabled message.
        /// </summary>
        public bool DevAccessStarted;

        private uint card_find_message;
        private uint card_enable_message;

        /// <summary>
        /// Both IDs come from RegisterWindowMessage in NFCMonitor.Initialize and are compared with
        /// e.Msg to choose a branch.
        /// </summary>
        public MessageHandler(uint findMsg, uint enableMsg)
        {
            card_find_message = findMsg;
            card_enable_message = enableMsg;
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        // DLLからの通知メッセージ処理
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public void messageHandlerFunc(NFCMonitor sender, MessageReceivedEventArgs e)
        {
            // Clearing the flag first means that an ID-only read, an unhandled device type or a
            // failed start all leave it false.
            DevAccessStarted = false;

            // カードが感知された場合
            if (e.Msg == card_find_message)
            {
                // lParamはDEVICE_INFO構造体を指し、
                // dev_infoの位置からデバイス種別ごとのデータが続く
                IntPtr find_info_ptr = e.LParam;
                IntPtr indirect_ptr;

                // The address of dev_info is the block address plus the field offset, cast at the
                // process pointer width. For example, with the uint first, dev_info sits at offset
                // 4, so a block at 0x1000 gives 0x1004.
                if (IntPtr.Size == 8)
                {
                    indirect_ptr = (IntPtr)((long)find_info_ptr + (long)Marshal.OffsetOf(typeof(DEVICE_INFO), "dev_info"));
                }
                else
                {
                    indirect_ptr = (IntPtr)((int)find_info_ptr + (int)Marshal.OffsetOf(typeof(DEVICE_INFO), "dev_info"));
                }
                // This copy is used only for target_device. The type-specific data is read from
                // indirect_ptr because it is larger than the one-byte dev_info array.
                DEVICE_INFO find_info = (DEVICE_INFO)Marshal.PtrToStructure(find_info_ptr, typeof(DEVICE_INFO));

                switch (find_info.target_device)
                {
                    // Only these two types are handled; any other polled type leaves the switch
                    // with no event and no change to access.
                    case NFCMonitor.DEVICE_TYPE_NFC_18092_212K:
                    case NFCMonitor.DEVICE_TYPE_NFC_18092_424K:
                        DEVICE_DATA_NFC_18092_212_424K remote_result = (DEVICE_DATA_NFC_18092_212_424K)Marshal.PtrToStructure(indirect_ptr, typeof(DEVICE_DATA_NFC_18092_212_424K));
                        string nfcid = StringUtil.GetHEXStringFromByteArray(remote_result.NFCID2);

                        // Subscribers run before access is stopped or started, so in StartAccess
                        // mode they run before the library call.
                        sender?.RaiseNewCardRecognizedEvent(remote_result.NFCID2, nfcid);

                        if (sender != null)
                        {
                            switch (sender.MonitorMode)
                            {
                                case NFCMonitorMode.IDCheckOnly:
                                    // In ID-only mode access is stopped at once, so
                                    // DevAccessStarted stays false.
                                    FeliCaNfcDllWrapperClass.FeliCaLibNfcStopDevAccess(0);
                                    break;
                                case NFCMonitorMode.StartAccess:
                                    DevAccessStarted = FeliCaNfcDllWrapperClass.FeliCaLibNfcStartDevAccess(remote_result.target_number);
                                    //備考：「ここでカードと通信」
                                    if (!DevAccessStarted)
                                    {
                                        Console.Write("Failed: FeliCaLibNfcStartDevAccess\n");
                                        // Returning here skips the enable check, which has no
                                        // effect because this message already matched the find ID.
                                        return;
                                    }
                                    else
                                    {
                                        Console.Write("Success: FeliCaLibNfcStartDevAccess\n");
                                    }
                                    break;
                            }
                        }

                        break;
                }
            }

            // カードリーダ起動情報の通知を受け取った場合
            if (e.Msg == card_enable_message)
            {
                // Set without contacting any card, so Cleanup will send its command after this
                // message.
                DevAccessStarted = true;
            }
        }
    }
}
