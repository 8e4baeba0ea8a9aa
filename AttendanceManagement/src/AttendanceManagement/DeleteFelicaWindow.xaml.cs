/*
 * Lists a user's registered cards in a grid and deletes the selected one on the server. The card
 * is removed from the shown list only after the proxy reports OK.
 */
using HRProxyClient;
using MDBaaSCommonLib.ProxyClient;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace AttendanceManagement
{
    /// <summary>
    /// DeleteFelicaWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class DeleteFelicaWindow : Window
    {
        private HRGroupUserFelicaDataList FelicaDataList;

        public DeleteFelicaWindow()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ItemsSource and FelicaDataList refer to the same object, so a later Remove on the field
        /// acts on the list the grid shows.
        /// </summary>
        public void Initialize(HRGroupUserFelicaDataList felica_data_list)
        {
            FelicaDataList = felica_data_list;
            FelicaDataGrid.ItemsSource = felica_data_list;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Nothing happens when no row is selected or when the selection is not an
        /// HRGroupUserFelicaData.
        /// </summary>
        private async void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (FelicaDataGrid.SelectedItem != null)
            {
                var felica_data = FelicaDataGrid.SelectedItem as HRGroupUserFelicaData;
                if (felica_data != null)
                {
                    var client = new HRGroupUserFelicaProxyClient();

                    // The delete request carries both the card row's PID and the PID of the user
                    // who owns it.
                    var param = new HRGroupUserFelicaProxyDeleteHRGroupUserFelicaRequestParams();
                    param.TOKEN = "YOUR_PROXY_TOKEN";
                    param.HRGroupUserFelicaObj.PID = felica_data.PID;
                    param.HRGroupUserFelicaObj.HRGroupUserPID = felica_data.HRGroupUserPID;

                    var res = await client.DeleteHRGroupUserFelica(param);
                    // On a non-OK status the list is left unchanged and no message is shown.
                    if (res.Status == MDBaaSCommonLib.ProxyResultStatusType.OK)
                    {
                        FelicaDataList.Remove(felica_data);
                    }
                }
            }
        }
    }
}
