/*
 * Keeps at most one CationDialog open at a time. It hides the calling window while the dialog
 * shows and shows that window again when the dialog closes.
 */
using System.Windows;

namespace AttendanceManagement
{
    public static class CationDialogUtil
    {
        private static CationDialog cation_dialog;
        private static Window original_window;

        public static void OpenCationDialog(Window w, string main_caption)
        {
            // While a dialog is open, further calls are ignored, including their caption.
            if (cation_dialog == null)
            {
                original_window = w;

                cation_dialog = new CationDialog();
                // The handler is attached before Show so every close is caught. It clears both
                // fields, which lets the next call open a new dialog.
                cation_dialog.Closing += Cation_dialog_Closing;
                cation_dialog.Initialize(main_caption);
                cation_dialog.Show();
                w.Hide();
            }
        }

        private static void Cation_dialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (original_window != null)
            {
                original_window.Show();
            }

            cation_dialog = null;
            original_window = null;
        }
    }
}
