/*
 * Connects a WPF window to the FeliCa NFC library. Initialize registers the "find" and "enable"
 * window messages, records them with WatchMessage, and subscribes a new MessageHandler to
 * RegisteredMessageHandler. It then initializes the library, opens port USB0, gives the library
 * the window and the two message names, starts polling, and finally hooks the window procedure.
 * WndProc raises RegisteredMessageHandler for the recorded IDs, and MessageHandler calls
 * RaiseNewCardRecognizedEvent in turn. Cleanup removes the hook, sends a command if access is
 * open, then stops access and polling and closes and uninitializes the library, returning false
 * through ErrorRoutine at the first failing call.
 */
using MDBaaSCommonLib.CustomImplementation;
using MDBaaSCommonLib.Text;
using MDBaaSNFCLib;
using System;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace MDBaaSNFCLib

{
    // NFC卡感应后的动作模式
    public enum NFCMonitorMode
    {
        // 只用于拿到NFC_ID
        IDCheckOnly = 0,

        // 开始读写
        StartAccess = 1
    }

    //カード感知通知ハンドラ
    public delegate void MessageReceivedEventHandler(NFCMonitor sender, MessageReceivedEventArgs e);

    // 新規カード認識通知ハンドラ
    public delegate void NewCardRecognizedEventHandler(NFCMonitor sender, NewCardRecognizedEventArgs e);

    //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
    // NFC卡感应监听类
    //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
    public class NFCMonitor :
        IDisposableImpl
    {
        //送受信バッファの最大バイト数
        public const int BUFSIZ = 512;
        /// <summary>
        /// Bit flags, one per device type, combined with OR in Initialize to form the polling mask.
        /// </summary>
        public const uint DEVICE_TYPE_NFC_14443A_18092_106K = 1;
        public const uint DEVICE_TYPE_NFC_18092_212K = 2;
        public const uint DEVICE_TYPE_NFC_18092_424K = 4;
        public const uint DEVICE_TYPE_NFC_14443B_106K = 8;
        public const uint DEVICE_TYPE_NFC_JEWEL_106K = 16;

        /// <summary>
        /// This is only created once Initialize has registered both messages. Cleanup reads
        /// DevAccessStarted from it when it exists.
        /// </summary>
        private MessageHandler messageHandler;

        // NFC卡感应后的动作模式
        public NFCMonitorMode MonitorMode;
        /// <summary>
        /// DLLインポート
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "RegisterWindowMessage")]
        //リターン値と引数の型が違うので、[return: MarshalAs( UnmanagedType.U4 )] は省略している
        private static extern uint RegisterWindowMessage([In()] String lpString);

        /// <summary>
        /// Room for the find and enable IDs only. A second Initialize on the same instance
        /// therefore fails at WatchMessage.
        /// </summary>
        private const int MAX_MESSAGES = 2;
        private uint[] messageSet = new uint[MAX_MESSAGES];
        /// <summary>
        /// Number of filled slots in messageSet; WndProc scans only this many.
        /// </summary>
        private int registeredMessage = 0;
        /// <summary>
        /// Kept so that Cleanup can remove the same delegate. It stays null when Initialize
        /// returned before AddHook.
        /// </summary>
        private HwndSourceHook wnd_proc_hook;
        /// <summary>
        /// Static instance shared by all monitors and used by the static ErrorRoutine.
        /// </summary>
        private static felica_nfc_dll_wrapper FeliCaNfcDllWrapperClass = new felica_nfc_dll_wrapper();
        public event MessageReceivedEventHandler RegisteredMessageHandler;

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        //初期化
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public bool Initialize(Window w)
        {
            // 默认以读取NFC_ID为目标
            return Initialize(w, NFCMonitorMode.IDCheckOnly);
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        //初期化
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public bool Initialize(Window w, NFCMonitorMode monitor_mode)
        {
            // The handle is zero until the window's native window has been created, and in that
            // case Initialize cannot succeed.
            IntPtr handle = new WindowInteropHelper(w).Handle;
            return Initialize(handle, monitor_mode);
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        //初期化
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public bool Initialize(IntPtr window_handle, NFCMonitorMode monitor_mode)
        {
            // Any exception, including one from the library calls, becomes a false return without
            // calling ErrorRoutine.
            try
            {
                //NFC卡感应后的动作模式
                MonitorMode = monitor_mode;
                // Obtained first because the hook is added to this source at the end.
                HwndSource source = HwndSource.FromHwnd(window_handle);
                if (source == null)
                {
                    return false;
                }

                // These strings must match the names passed to
                // FeliCaLibNfcSetPollCallbackParameters below, because RegisterWindowMessage
                // returns the same ID for the same string. A return value of zero means
                // registration failed.
                uint find_message = RegisterWindowMessage("find");
                if (find_message == 0)
                {
                    // Error RegisterWindowMessage
                    return false;
                }

                uint enable_message = RegisterWindowMessage("enable");
                if (enable_message == 0)
                {
                    return false;
                }

                // 登记要监视的消息ID
                if (!WatchMessage(find_message))
                {
                    return false;
                }
                if (!WatchMessage(enable_message))
                {
                    return false;
                }
                // Created only after both IDs are recorded, so Cleanup's null check shows whether
                // this point was reached.
                messageHandler = new MessageHandler(find_message, enable_message);

                // NFC DLLから発火される自前の通知イベントのフレームワークへのイベント登録
                RegisteredMessageHandler += new MessageReceivedEventHandler(messageHandler.messageHandlerFunc);

                // From here on a failure calls ErrorRoutine, which closes and uninitializes the
                // library. The handler subscription and the watched IDs stay in place.
                if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcInitialize())
                {
                    ErrorRoutine();
                    return false;
                }

                // Open port
                StringBuilder port_name = new StringBuilder("USB0");
                if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcOpen(port_name))
                {
                    ErrorRoutine();
                    return false;
                }

                //DLLに、ウィンドウハンドルと、自前のメッセージを登録
                if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcSetPollCallbackParameters(window_handle, "find", "enable"))
                {
                    ErrorRoutine();
                    return false;
                }
                // 1|2|4|8|16 = 31, so polling covers all five types, although MessageHandler acts
                // only on types 2 and 4.
                uint device_type = (DEVICE_TYPE_NFC_14443A_18092_106K
                        | DEVICE_TYPE_NFC_18092_212K
                        | DEVICE_TYPE_NFC_18092_424K
                        | DEVICE_TYPE_NFC_14443B_106K
                        | DEVICE_TYPE_NFC_JEWEL_106K
                        );
                if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcStartPollMode(device_type))
                {
                    ErrorRoutine();
                    return false;
                }

                // DLLが送信してくるコールバックメッセージを読み込むための登録
                wnd_proc_hook = new HwndSourceHook(WndProc);
                // Added only after every library call has succeeded, so a failed Initialize leaves
                // wnd_proc_hook null and Cleanup skips removing the hook.
                source.AddHook(wnd_proc_hook);

                // リターン
                return true;
            }
            // エラー
            catch (System.Exception)
            {
                return false;
            }
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        //後始末
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public bool Cleanup(Window w)
        {

            // Skipped when Initialize never reached AddHook.
            if (wnd_proc_hook != null)
            {
                // window_handleが利用できない可能性を考えて引数から取らない
                IntPtr window_handle = new WindowInteropHelper(w).Handle;
                HwndSource source = HwndSource.FromHwnd(window_handle);
                if (source != null)
                {
                    source.RemoveHook(wnd_proc_hook);
                }
                // Cleared so that a repeated Cleanup does not try to remove the hook again.
                wnd_proc_hook = null;
            }

            // If still accessing a device, stop it; there is no handler when Initialize returned
            // before registering the messages.
            if (messageHandler != null && messageHandler.DevAccessStarted)
            {
                // Write command
                byte[] command = new byte[2] { 0x30, 0x00 };
                ushort command_size = 2;
                byte[] response = new byte[BUFSIZ];
                ushort response_size = 0;
                // Sent only while a card session is open. response_size is passed by reference for
                // the library to fill, and the response is not inspected. A failure here returns
                // before access, polling and the library are shut down.
                if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcThru(command, command_size, response, ref response_size))
                {
                    ErrorRoutine();
                    return false;
                }
            }

            // Called whether or not access was started. The order is stop access, stop polling,
            // close, then uninitialize, and each failure returns false after ErrorRoutine.
            if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcStopDevAccess(0))
            {
                ErrorRoutine();
                return false;
            }
            if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcStopPollMode())
            {
                ErrorRoutine();
                return false;
            }
            if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcClose())
            {
                ErrorRoutine();
                return false;
            }
            if (!FeliCaNfcDllWrapperClass.FeliCaLibNfcUninitialize())
            {
                ErrorRoutine();
                return false;
            }
            return true;
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        //メッセージ監視
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public bool WatchMessage(uint message)
        {
            // Fills slots in order. With MAX_MESSAGES at 2, the first two calls succeed and a
            // third returns false with the array unchanged.
            if (registeredMessage < messageSet.Length)
            {
                messageSet[registeredMessage] = message;
                registeredMessage++;
                return true;
            }

            // エラー
            return false;
        }

        // 登録済みのメッセージを受信した場合に
        // RegisteredMessageHandlerを呼び出す
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // If the message matches any recorded ID, RegisteredMessageHandler is raised once with
            // the raw wParam and lParam.
            bool match = false;

            for (int i = 0; i < registeredMessage; i++)
            {
                if (messageSet[i] == msg)
                {
                    match = true;
                }
            }
            if ((match == true) && (RegisteredMessageHandler != null))
            {
                RegisteredMessageHandler(this, new MessageReceivedEventArgs(msg, wParam, lParam));
            }
            // handled is never set, so WPF passes the message on to other hooks and the default
            // window procedure.
            return IntPtr.Zero;
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        //エラー処理
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        private static void ErrorRoutine()
        {
            // Reads the library's last error into a two-element buffer, then closes and
            // uninitializes the library. The results of those calls are ignored.
            uint[] error_code = new uint[2];
            FeliCaNfcDllWrapperClass.FeliCaLibNfcGetLastError(error_code);
            FeliCaNfcDllWrapperClass.FeliCaLibNfcClose();
            FeliCaNfcDllWrapperClass.FeliCaLibNfcUninitialize();
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        // NFCカード感知イベント
        //＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝＝
        public event NewCardRecognizedEventHandler NewCardRecognizedEvent;   //event handler

        /// <summary>
        /// Empty, so disposing does not remove the hook or release the library; Cleanup has to be
        /// called for that.
        /// </summary>
        public override void ExecuteDispose()
        {           //called from inherited dispose method
        }

        /// <summary>
        /// Internal, so code in this assembly such as MessageHandler can raise the event; with no
        /// subscribers it does nothing.
        /// </summary>
        internal void RaiseNewCardRecognizedEvent(byte[] nfcid_byte_array, string nfcid)
        {
            //fires event in Monitor class
            if (NewCardRecognizedEvent != null)
            {
                NewCardRecognizedEvent(this, new NewCardRecognizedEventArgs(nfcid_byte_array, nfcid));
            }

        }
    }
}
