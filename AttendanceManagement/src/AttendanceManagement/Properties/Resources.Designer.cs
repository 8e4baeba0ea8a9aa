namespace AttendanceManagement.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("AttendanceManagement.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_ADDED_FELICA
        {
            get { return ResourceManager.GetString("ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_ADDED_FELICA", resourceCulture); }
        }

        public static string ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_ALREADY_REGISTORED_FELICA
        {
            get { return ResourceManager.GetString("ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_ALREADY_REGISTORED_FELICA", resourceCulture); }
        }

        public static string ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_FAILED_TO_ADD
        {
            get { return ResourceManager.GetString("ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__STATUS_MESSAGE_FAILED_TO_ADD", resourceCulture); }
        }

        public static string ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__WAITING_FELICA_CAPTION
        {
            get { return ResourceManager.GetString("ACCEPTING_NEW_FELICA_FOR_USER_WINDOW__WAITING_FELICA_CAPTION", resourceCulture); }
        }

        public static string ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_ENTER
        {
            get { return ResourceManager.GetString("ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_ENTER", resourceCulture); }
        }

        public static string ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_EXIT
        {
            get { return ResourceManager.GetString("ADD_ATTENDANCE_LOG_WORKER__STATUS_CAPTION_EXIT", resourceCulture); }
        }

        public static string CLOSE_BUTTON_CAPTION
        {
            get { return ResourceManager.GetString("CLOSE_BUTTON_CAPTION", resourceCulture); }
        }

        public static string DELETE_FELICA_WINDOW__DELETE_BUTTON_CAPTION
        {
            get { return ResourceManager.GetString("DELETE_FELICA_WINDOW__DELETE_BUTTON_CAPTION", resourceCulture); }
        }

        public static string MAIN_WINDOW__STATUS_CAPTION_CHECKING_CARD
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__STATUS_CAPTION_CHECKING_CARD", resourceCulture); }
        }

        public static string MAIN_WINDOW__STATUS_CAPTION_FAILED_TO_INITIALIZE_NFC
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__STATUS_CAPTION_FAILED_TO_INITIALIZE_NFC", resourceCulture); }
        }

        public static string MAIN_WINDOW__STATUS_CAPTION_NFC_RECOGNIZED
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__STATUS_CAPTION_NFC_RECOGNIZED", resourceCulture); }
        }

        public static string MAIN_WINDOW__STATUS_CAPTION_PLEASE_SELECT_ENTER_OR_EXIT
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__STATUS_CAPTION_PLEASE_SELECT_ENTER_OR_EXIT", resourceCulture); }
        }

        public static string MAIN_WINDOW__WINDOW_CAPTION_ANNOUNCEMENT_TO_TOUCH_FELICA
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__WINDOW_CAPTION_ANNOUNCEMENT_TO_TOUCH_FELICA", resourceCulture); }
        }

        public static string MAIN_WINDOW__WINDOW_CAPTION_ENTER
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__WINDOW_CAPTION_ENTER", resourceCulture); }
        }

        public static string MAIN_WINDOW__WINDOW_CAPTION_EXIT
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__WINDOW_CAPTION_EXIT", resourceCulture); }
        }

        public static string MAIN_WINDOW__WINDOW_CAPTION_IF_FELICA_IS_NOT_REGISTORED
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__WINDOW_CAPTION_IF_FELICA_IS_NOT_REGISTORED", resourceCulture); }
        }

        public static string MAIN_WINDOW__WINDOW_CAPTION_REGISTOR_FELICA_BUTTON
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__WINDOW_CAPTION_REGISTOR_FELICA_BUTTON", resourceCulture); }
        }

        public static string MAIN_WINDOW__WINDOW_CAPTION_SELECT_USER_ON_LIST
        {
            get { return ResourceManager.GetString("MAIN_WINDOW__WINDOW_CAPTION_SELECT_USER_ON_LIST", resourceCulture); }
        }

        public static string SELECT_USER_WINDOW__FAILED_TO_CHECK_USER_LIST
        {
            get { return ResourceManager.GetString("SELECT_USER_WINDOW__FAILED_TO_CHECK_USER_LIST", resourceCulture); }
        }

        public static string SELECT_USER_WINDOW__USER_IS_NOT_REGISTORED
        {
            get { return ResourceManager.GetString("SELECT_USER_WINDOW__USER_IS_NOT_REGISTORED", resourceCulture); }
        }

        public static string SETUP_WINDOW__HEADER_HR_GROUP_TOKEN
        {
            get { return ResourceManager.GetString("SETUP_WINDOW__HEADER_HR_GROUP_TOKEN", resourceCulture); }
        }

        public static string SETUP_WINDOW__HEADER_OPTION
        {
            get { return ResourceManager.GetString("SETUP_WINDOW__HEADER_OPTION", resourceCulture); }
        }

        public static string SETUP_WINDOW__OPTION_CLOSE_WINDOW_AUTOMATICALLY_AFTER_USER_SELECT_MANUALLY
        {
            get { return ResourceManager.GetString("SETUP_WINDOW__OPTION_CLOSE_WINDOW_AUTOMATICALLY_AFTER_USER_SELECT_MANUALLY", resourceCulture); }
        }

        public static string SETUP_WINDOW__TOKEN_NOT_FOUND
        {
            get { return ResourceManager.GetString("SETUP_WINDOW__TOKEN_NOT_FOUND", resourceCulture); }
        }

        public static string STATUS_CAPTION_CARD_IS_NOT_REGISTORED_TO_INSERT_ATTENDANCE_LOG
        {
            get { return ResourceManager.GetString("STATUS_CAPTION_CARD_IS_NOT_REGISTORED_TO_INSERT_ATTENDANCE_LOG", resourceCulture); }
        }

        public static string STATUS_CAPTION_FAILED_TO_INSERT_ATTENDANCE_LOG
        {
            get { return ResourceManager.GetString("STATUS_CAPTION_FAILED_TO_INSERT_ATTENDANCE_LOG", resourceCulture); }
        }
    }
}
