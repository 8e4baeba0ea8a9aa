/*
 * Shows a caption in a window that closes on any mouse press; the text is bound through a
 * notifying data object.
 */
using HRProxyClient;
using MDBaaSCommonLib.CustomImplementation;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AttendanceManagement
{
    /// <summary>
    /// CationDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class CationDialog : Window
    {
        /// <summary>
        /// This is readonly, so the object set as DataContext is the same one that Initialize later
        /// writes to.
        /// </summary>
        public readonly CationDialogGeneralData ThisWindowGeneralData = new CationDialogGeneralData();

        public CationDialog()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            this.DataContext = ThisWindowGeneralData;
        }

        /// <summary>
        /// Setting MainCaption raises a change notice, so the bound text updates whether this runs
        /// before or after the window is shown.
        /// </summary>
        public void Initialize(string main_caption)
        {
            ThisWindowGeneralData.MainCaption = main_caption;
        }

        private void Window_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
    }

    public class CationDialogGeneralData : INotifyPropertyChangedImpl
    {
        public string MainCaption
        {
            get { return main_caption; }
            set
            {
                main_caption = value;
                this.OnPropertyChanged("MainCaption");
            }
        }
        private string main_caption = string.Empty;
    }

}
