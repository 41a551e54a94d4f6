/*
 * Runs firmware updates for the chosen equipment without blocking the window. On Update,
 * everything the worker needs is gathered on the UI thread into string arrays: equipment number,
 * address, port and, when bFlagSeqModeUpdate is set, the settings text. A background thread then
 * works through them in list order and posts each result line back through the Dispatcher captured
 * when the window was built. UpdateFinished hides the processing dialog and enables the button
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace ConfigurationSoft
{
    /// <summary>
    /// Writes a firmware file into the selected equipment of one system, one after the other
    /// (N8000.FirmwareUpload: the file is posted to prg_upload.cgi, written on
    /// prg_upload.cgi?access=APP and the equipment reset). While bFlagSeqModeUpdate is set, each
    /// updated equipment then gets its system and emergency-message settings again
    /// (N8000.ConfigFileUpload of MakeEquipmentFileForEmergencyMessageSettings), which the new
    /// firmware reads after its reset; the upload job clears the flag, as it sends the whole
    /// settings itself right after.
    /// </summary>
    public partial class Dialog_FirmwareCheck : Window
    {
        public bool bFlagSeqModeUpdate;

        private ConfigDataSet DB { get; set; }
        private string SystemName { get; set; }
        private Dialog_Processing dlgProcessing;
        private Dispatcher currentDispatcher;
        private EquipmentSelectionBindSource m_eqSelectionBindSource;

        private delegate void ResultDelegate(string result);
        private delegate void FinishedDelegate();

        /// <param name="isAllSelected">true: every equipment starts selected</param>
        /// <param name="dlg">shown while the firmware is written</param>
        public Dialog_FirmwareCheck(ConfigDataSet db, string systemName, bool isAllSelected, Dialog_Processing dlg)
        {
            this.InitializeComponent();

            // The flag defaults to true, so a caller that wants the firmware only must clear it
            // after construction and before Update is clicked.
            this.bFlagSeqModeUpdate = true;
            this.DB = db;
            this.SystemName = systemName;
            this.dlgProcessing = dlg;
            // Captured on the thread that builds the window; the worker thread uses it to reach
            // txtResult and the buttons, which it may not touch directly.
            this.currentDispatcher = Dispatcher.CurrentDispatcher;

            this.m_eqSelectionBindSource = new EquipmentSelectionBindSource();
            this.m_eqSelectionBindSource.AddSystemEquipment(db, systemName);
            this.listEquipment.ItemsSource = this.m_eqSelectionBindSource;
            if (isAllSelected)
            {
                this.listEquipment.SelectAll();
            }
        }

        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case 5204:
                            this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            Forms.OpenFileDialog dlgOpenFileDialog = new Forms.OpenFileDialog();
            if (dlgOpenFileDialog.ShowDialog() == Forms.DialogResult.OK)
            {
                this.txtFirmwareFile.Text = dlgOpenFileDialog.FileName;
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            string firmwareFile = this.txtFirmwareFile.Text;
            // A missing or empty path ends the click with no message, before anything has been
            // disabled.
            if (!File.Exists(firmwareFile))
            {
                return;
            }

            // Address, port and credentials of each selected equipment, taken as the upload job
            // takes them.
            N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
            // Single quotes are doubled so the name stays one literal in the DataTable filter
            // expression; for example, A'B becomes 'A''B'.
            DataRow[] systemData = this.DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(this.SystemName) + "'");
            // With no row for the system nothing is sent; the first matching row supplies the
            // stored password.
            if (systemData.Count() == 0)
            {
                return;
            }
            string password = commonFunctions.PasswordDecorder(systemData.ElementAt(0)["passwd"].ToString(), this.SystemName);
            DBDataConverter converter = new DBDataConverter(this.DB, this.SystemName);
            List<string[]> targets = new List<string[]>();
            // Iterating the bind source, not SelectedItems, keeps list order rather than the order
            // in which items were clicked.
            foreach (EquipmentSelectionBindData item in this.m_eqSelectionBindSource)
            {
                if (!this.listEquipment.SelectedItems.Contains(item))
                {
                    continue;
                }
                DataRow[] equipmentsData = this.DB.Equipment.Select("system_name = '" + EscapeFilterValue(this.SystemName) + "' and ex_id = " + item.EqNo.ToString());
                foreach (DataRow equipmentData in equipmentsData)
                {
                    // network_id 1 picks the LAN address and webs port; any other value picks the
                    // WAN pair.
                    bool isLAN = ((short)equipmentData["network_id"] == 1);
                    // Each target is {number, address, port, settings text or null}, and the
                    // worker reads them by index 0 to 3.
                    targets.Add(new string[] {
                        item.EqNo.ToString(),
                        isLAN ? equipmentData["ip_address"].ToString() : equipmentData["wan_ip_addr"].ToString(),
                        isLAN ? equipmentData["webs_port"].ToString() : equipmentData["wan_webs_port"].ToString(),
                        this.bFlagSeqModeUpdate ? converter.MakeEquipmentFileForEmergencyMessageSettings((short)item.EqNo) : null });
                }
            }

            // The button stays disabled until UpdateFinished runs, so a second run can't start
            // while the thread works.
            this.btnUpdate.IsEnabled = false;
            this.txtResult.Clear();
            if (this.dlgProcessing != null)
            {
                this.dlgProcessing.IsActive = true;
                this.dlgProcessing.Show();
            }

            // Each write waits for the equipment for up to a minute or more, so the equipment are
            // taken one at a time off the UI thread.
            string systemName = this.SystemName;
            Thread thread = new Thread(() =>
            {
                foreach (string[] target in targets)
                {
                    N8000.FirmwareUpload firmwareUpload = new N8000.FirmwareUpload(target[1], int.Parse(target[2]), "prg_upload.cgi");
                    firmwareUpload.SetAuthentication(true, systemName, password);
                    firmwareUpload.SetPostParam(new string[][] { new string[] { "file", firmwareFile } });
                    firmwareUpload.UploadStart();
                    string result = "No." + target[0] + " : " + GetResult(firmwareUpload);

                    // Settings are sent only when the firmware reply body is exactly "OK" and a
                    // settings text was built. For example, a failed write leaves the line as
                    // "No.3 : " followed by its status or reason.
                    if (firmwareUpload.GetReceiveData() == "OK" && target[3] != null && target[3].Length > 0)
                    {
                        N8000.ConfigFileUpload configFileUpload = new N8000.ConfigFileUpload(target[1], int.Parse(target[2]), "file_upload.cgi");
                        configFileUpload.SetAuthentication(true, systemName, password);
                        // The settings text is sent as Shift_JIS bytes under the form field
                        // "file".
                        configFileUpload.SetPostParam(new string[][] { new string[] { "file" } }, Encoding.GetEncoding("Shift_JIS").GetBytes(target[3]));
                        configFileUpload.UploadStart();
                        result += " / " + GetResult(configFileUpload);
                    }
                    // BeginInvoke queues the line on the UI thread without waiting, so the next
                    // equipment starts at once and the lines appear in order.
                    this.currentDispatcher.BeginInvoke(new ResultDelegate(this.AddResult), result);
                }
                // Queued after the last result, so the button returns only after every line has
                // been added.
                this.currentDispatcher.BeginInvoke(new FinishedDelegate(this.UpdateFinished));
            });
            // A background thread does not keep the process alive if the program closes during an
            // update.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The last reply of the equipment, or the reason it could not be reached.
        /// </summary>
        private static string GetResult(MySocket.HTTPSocket socket)
        {
            // An empty status code means no HTTP reply came back, so the socket's description is
            // shown. Otherwise the status code and the received body are joined with a space.
            if (socket.GetStatusCode().Length == 0)
            {
                return socket.GetDescription();
            }
            return socket.GetStatusCode() + " " + socket.GetReceiveData();
        }

        private void AddResult(string result)
        {
            this.txtResult.AppendText(result + "\r\n");
        }

        private void UpdateFinished()
        {
            if (this.dlgProcessing != null)
            {
                this.dlgProcessing.IsActive = false;
                this.dlgProcessing.Hide();
            }
            this.btnUpdate.IsEnabled = true;
        }

        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
