/*
 * Provides the configuration tool's menu bar: each handler either opens a dialog or writes
 * settings files from the shared ConfigDataSet, and the upload and download menus exchange
 * per-equipment configuration with devices through CGI requests. Uploads go from a queue of
 * requests, through config text built one at a time on a worker thread, to the CgiController;
 * downloads go straight to the controller, and their response texts are queued and converted into
 * the DB one at a time on a worker thread. The controller reports back through the
 * ICgiControllerCallback members, which retry unauthorized requests with other credentials, queue
 * reset requests and record failed equipment numbers. CheckCgiRequestFinished joins these paths:
 * once no request, queued upload or download text remains, it post-processes downloads, hides the
 * processing dialog, lists failed equipment and re-enables the owner window. DB, SystemName, Owner
 * and the equipment info properties must be set before the menus are used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Dictionary;
using MELDARIA.CommonLib.Net.CgiPostData;
using MELDARIA.CommonLib.Net.Interface;
using Forms = System.Windows.Forms;
using Collections = System.Collections.ObjectModel;
using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft
{
    public partial class Menu : UserControl, ICgiControllerCallback
    {
        /// <summary>
        /// Raised only by the close menu item, with the arguments ("OnClose", true).
        /// </summary>
        public event Action<object, object> m_dlgMenu;
        /// <summary>
        /// Host notifications as (kind, data), raised through SendMessage with the kinds
        /// "ChangeSystem_SystemName", "ChangeSystem_Password" and "Update_ms_200ip"; the last one
        /// is raised on a worker thread, not the UI thread.
        /// </summary>
        public event Action<string, object> m_dlgSendMessage;
        /// <summary>
        /// Default English texts. InitLanguage overwrites each one only when its key is present in
        /// the language table.
        /// </summary>
        private string m_sError = "Error";
        private string m_sMenuTitle1 = "Upload";
        private string m_sMenuTitle2 = "Download";
        private string m_sMenuTitle3 = "Export";
        private string m_sMessage1 = "IP Address overlaps";
        private string m_sDlgTitle2 = "Save setting file";
        private string m_sMessage2 = "Save settings file?";
        private string m_sMessage3 = "Can't connect to following equipments";
        private string m_sMessage4 = "The system name has already been used!";

        /// <summary>
        /// Captured in the constructor, so the control must be created on the UI thread;
        /// worker-thread completions use it to continue on that thread.
        /// </summary>
        private Dispatcher currentDispatcher;
        private Window owner;
        /// <summary>
        /// Sends the queued CGI requests and calls back into the ICgiControllerCallback members of
        /// this control.
        /// </summary>
        private CgiController cgiController;
        /// <summary>
        /// Extra name/password pairs entered in the unauthorized dialog, tried in order after the
        /// fixed fallback pair. Nothing in this class clears the list, so pairs entered once are
        /// tried again in later uploads and downloads.
        /// </summary>
        private IList<CgiAuthItem> cgiAuthItems;
        /// <summary>
        /// Requests given to the controller and not yet answered. Each callback removes its own
        /// request, and the operation only counts as finished when this list is empty.
        /// </summary>
        private IList<ExtendedCgiRequestParam> cgiRequestItems;
        /// <summary>
        /// Equipment numbers, boxed as short, whose request failed for good;
        /// CheckCgiRequestFinished sorts them, shows them and then clears the list.
        /// </summary>
        private ArrayList cgiTimeoutEquipments;
        /// <summary>
        /// Upload requests still waiting for their config data; their data creator is null until
        /// CreateCfgData builds one.
        /// </summary>
        private Queue<ExtendedCgiRequestParam> cfgULDataRequestItems;
        /// <summary>
        /// Download requests of the current operation. Failed ones are removed, so a non-empty list
        /// at the end means at least one download was answered, and that triggers
        /// ReceivedSettingDataPostProcess.
        /// </summary>
        private IList<ExtendedCgiRequestParam> cfgDLRequestItems;
        /// <summary>
        /// Raw response texts of finished downloads, waiting to be converted into the DB one at a
        /// time.
        /// </summary>
        private Queue<string> cfgDLSettingItems;

        private bool isDLCgiToDBProcessEnabled;

        public string SystemName { get; set; }
        /// <summary>
        /// The getter is private. Every menu reads this data set, so the host must assign it before
        /// any menu item is clicked.
        /// </summary>
        public ConfigDataSet DB { private get; set; }
        private Dictionary.LanguageData LngData { set; get; }
        public string AuthSystemPassword { set; get; }
        /// <summary>
        /// Shared with the CgiController and the firmware dialog; shown around long file writes and
        /// CGI operations.
        /// </summary>
        public Dialog_Processing dlgProcessing;
        public Window Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }
        /// <summary>
        /// These three info objects are only passed through to DBDataConverter here. SXInfo must
        /// not be null for the export and upload paths, because they read SXInfo.Systems.
        /// </summary>
        public SortedList<int, ConfigurationSoft.Systems.N8000.N8600MS> N8600MSInfo { private get; set; }
        public ISX200IPManager SX200IPInfo { private get; set; }
        public SXSystems SXInfo { private get; set; }

        /// <summary>
        /// Request parameters tagged with an equipment number, so results and failures can be tied
        /// to an equipment and rebuilt requests keep the same number.
        /// </summary>
        private class ExtendedCgiRequestParam : CgiRequestParam
        {
            public short EquipmentNumber { get; private set; }
            public ExtendedCgiRequestParam(CgiHostParam hostParam, CgiAuthItem auth, CgiMultipartFormPostDataCreator dataCreator, short equipmentNumber)
                : base(hostParam, auth, dataCreator)
            {
                this.EquipmentNumber = equipmentNumber;
            }
        }

        /// <summary>
        /// The processing dialog is created before the controller so that it can be handed to it,
        /// and registerCallback makes this control the receiver of all request results.
        /// </summary>
        public Menu()
        {
            this.InitializeComponent();

            this.AuthSystemPassword = null;
            this.Owner = null;
            this.currentDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this.dlgProcessing = new Dialog_Processing();
            this.dlgProcessing.IsActive = false;

            this.cgiAuthItems = new List<CgiAuthItem>();
            this.cgiRequestItems = new List<ExtendedCgiRequestParam>();
            this.cgiTimeoutEquipments = new ArrayList();
            this.cgiController = new CgiController(8, this.dlgProcessing);
            this.cgiController.registerCallback(this);

            this.cfgULDataRequestItems = new Queue<ExtendedCgiRequestParam>();
            this.cfgDLRequestItems = new List<ExtendedCgiRequestParam>();
            this.cfgDLSettingItems = new Queue<string>();

            this.isDLCgiToDBProcessEnabled = false;
        }

        /// <summary>
        /// Prepares a value for a quoted literal in DataTable.Select filters by doubling single
        /// quotes, so "A'B" becomes "A''B" and cannot end the literal early. Null stays null and
        /// then adds nothing when it is concatenated.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region MenuButtonClickEvent
        /// <summary>
        /// Creates a new system. The dialog runs in NEW mode; unless it returns false, the host
        /// receives the chosen name first and then the password.
        /// </summary>
        private void menu1010_Click(object sender, RoutedEventArgs e)
        {
            Dialog_SystemSelection dlgSystemSelection = new Dialog_SystemSelection(DB);
            dlgSystemSelection.InitLanguage(LngData);
            dlgSystemSelection.SetDispMode(Dialog_SystemSelection.DispMode.NEW);

            if (dlgSystemSelection.ShowDialog() != false)
            {
                /* change values */
                this.SendMessage("ChangeSystem_SystemName", dlgSystemSelection.GetSystemName());
                this.SendMessage("ChangeSystem_Password", dlgSystemSelection.GetPassword());
            }
        }

        /// <summary>
        /// Same flow as the new-system item, but the dialog in EXIST mode picks a system already in
        /// the DB.
        /// </summary>
        private void menu1020_Click(object sender, RoutedEventArgs e)
        {
            Dialog_SystemSelection dlgSystemSelection = new Dialog_SystemSelection(DB);
            dlgSystemSelection.InitLanguage(LngData);
            dlgSystemSelection.SetDispMode(Dialog_SystemSelection.DispMode.EXIST);

            if (dlgSystemSelection.ShowDialog() != false)
            {
                /* change values */
                this.SendMessage("ChangeSystem_SystemName", dlgSystemSelection.GetSystemName());
                this.SendMessage("ChangeSystem_Password", dlgSystemSelection.GetPassword());
            }
        }

        /// <summary>
        /// Writes the current system's DB to the fixed .pi8 file in its per-system folder under
        /// CommonApplicationData, with the processing dialog shown during the write.
        /// </summary>
        private void menu1030_Click(object sender, RoutedEventArgs e)
        {
            DBDataConverter converterDB2PI8 = new DBDataConverter(DB, SystemName);

            this.SetOwner();
            if (this.dlgProcessing != null)
            {
                this.dlgProcessing.IsActive = true;
                this.dlgProcessing.Show();
            }

            // The folder must exist before MakePI8File writes into it. The result is
            // <CommonApplicationData>\MELDARIA\N-8000\<name>\<name>.pi8.
            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + SystemName)))
            {
                Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + SystemName));
            }
            string sSaveFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + SystemName + @"\" + SystemName + ".pi8");

            converterDB2PI8.MakePI8File(sSaveFile, this.N8600MSInfo, this.SX200IPInfo, this.SXInfo);

            if (this.dlgProcessing != null)
            {
                this.dlgProcessing.IsActive = false;
                this.dlgProcessing.Hide();
            }
        }

        /// <summary>
        /// Copies the current system under a new name. CopySystem returning false shows the
        /// name-in-use message and nothing else changes; on success the files are written and the
        /// host is switched to the new name.
        /// </summary>
        private void menu1040_Click(object sender, RoutedEventArgs e)
        {
            Dialog_ChangeSystemName dlgChangeSystemName = new Dialog_ChangeSystemName();
            dlgChangeSystemName.InitLanguage(LngData);

            if (dlgChangeSystemName.ShowDialog() != false)
            {
                string nextSystemName = dlgChangeSystemName.SystemName;
                DBConfig dbConfig = new DBConfig();
                if (dbConfig.CopySystem(DB, SystemName, nextSystemName))
                {
                    // The converter is given the new name explicitly, because SystemName on this
                    // control is not updated here; the host only hears of the change through the
                    // message below.
                    DBDataConverter converterDB2PI8 = new DBDataConverter(DB, nextSystemName);
                    // The SX-2000 data go to the new name's folder first, because the switch to the
                    // new name reads them from there.
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + nextSystemName));
                    converterDB2PI8.MakeSX2000InfoFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + nextSystemName), this.SXInfo);

                    this.SendMessage("ChangeSystem_SystemName", nextSystemName);

                    this.SetOwner();
                    if (this.dlgProcessing != null)
                    {
                        this.dlgProcessing.IsActive = true;
                        this.dlgProcessing.Show();
                    }

                    if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + nextSystemName)))
                    {
                        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + nextSystemName));
                    }
                    string sSaveFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + nextSystemName + @"\" + nextSystemName + ".pi8");

                    converterDB2PI8.MakePI8File(sSaveFile, this.N8600MSInfo, this.SX200IPInfo, this.SXInfo);
                    if (this.dlgProcessing != null)
                    {
                        this.dlgProcessing.IsActive = false;
                        this.dlgProcessing.Hide();
                    }
                }
                else
                {
                    MessageBox.Show(m_sMessage4);
                }
            }
        }

        /// <summary>
        /// The processing dialog covers only the Dialog_Print constructor and is hidden before
        /// ShowDialog, so it does not stay on top of the modal print dialog.
        /// </summary>
        private void menu1050_Click(object sender, RoutedEventArgs e)
        {
            this.SetOwner();

            if (this.dlgProcessing != null)
            {
                this.dlgProcessing.IsActive = true;
                this.dlgProcessing.Show();
            }
            Dialog_Print dlgPrint = new Dialog_Print(SystemName, DB, LngData);
            if (this.dlgProcessing != null)
            {
                this.dlgProcessing.IsActive = false;
                this.dlgProcessing.Hide();
            }
            dlgPrint.ShowDialog();
        }

        private void menu1080_Click(object sender, RoutedEventArgs e)
        {
            if (this.m_dlgMenu != null)
            {
                this.m_dlgMenu("OnClose", true);
            }
        }

        /// <summary>
        /// Uploads settings. It refuses when two equipments share an IP address, optionally runs a
        /// firmware check, lets the user pick equipment, queues one upload request per matching
        /// equipment row and starts the upload chain.
        /// </summary>
        private void menu2010_Click(object sender, RoutedEventArgs e)
        {
            if (this.CheckIPAddressOverlap())
            {
                System.Data.DataRow[] systemData = this.DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                if (systemData.Count() != 0)
                {
                    this.SetOwner();

                    // A non-zero response_mode makes the firmware check run first, with
                    // bFlagSeqModeUpdate set to false; the upload continues afterwards whatever
                    // the check shows.
                    if ((byte)systemData.ElementAt(0)["response_mode"] != 0)
                    {
                        Dialog_FirmwareCheck dlgFirmwareCheck = new Dialog_FirmwareCheck(this.DB, SystemName, true, this.dlgProcessing);
                        dlgFirmwareCheck.InitLanguage(LngData);
                        dlgFirmwareCheck.bFlagSeqModeUpdate = false;
                        dlgFirmwareCheck.ShowDialog();
                    }

                    Dialog_ConnectEquipmentSelection dlgConnectEquipmentSelection = new Dialog_ConnectEquipmentSelection(DB, SystemName, true);
                    dlgConnectEquipmentSelection.InitLanguage(LngData);
                    dlgConnectEquipmentSelection.Title = m_sMenuTitle1;
                    if (dlgConnectEquipmentSelection.ShowDialog() != false)
                    {
                        Collections.ObservableCollection<short> selectedEquipmentNoList = dlgConnectEquipmentSelection.GetSelectedEquipmentNo();
                        N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                        // Only the first system row is used, because the loop breaks right after
                        // starting the upload.
                        foreach (System.Data.DataRow dataRow in systemData)
                        {
                            foreach (short eqNo in selectedEquipmentNoList)
                            {
                                System.Data.DataRow[] equipmentsData = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and ex_id = " + eqNo.ToString());

                                if (equipmentsData.Count() != 0)
                                {
                                    foreach (System.Data.DataRow equipmentData in equipmentsData)
                                    {
                                        string ipAddress;
                                        int port;
                                        // A network_id of 1 selects the ip_address/webs_port pair
                                        // and any other value selects the WAN pair. The casts
                                        // require the columns to hold short and int; other types
                                        // throw InvalidCastException.
                                        if ((short)equipmentData["network_id"] != 1)
                                        {
                                            ipAddress = equipmentData["wan_ip_addr"].ToString();
                                            port = (int)equipmentData["wan_webs_port"];
                                        }
                                        else
                                        {
                                            ipAddress = equipmentData["ip_address"].ToString();
                                            port = (int)equipmentData["webs_port"];
                                        }
                                        // The stored passwd value is passed through
                                        // PasswordDecorder together with the system name before it
                                        // is used as the CGI credential.
                                        string password = commonFunctions.PasswordDecorder(dataRow["passwd"].ToString(), SystemName);

                                        CgiHostParam hostParam = new CgiHostParam(ipAddress, port, "file_upload.cgi");
                                        CgiAuthItem authItem = new CgiAuthItem(SystemName, password);
                                        // The data creator stays null here; CreateCfgData builds
                                        // the post body later, one equipment at a time.
                                        cfgULDataRequestItems.Enqueue(new ExtendedCgiRequestParam(hostParam, authItem, null, (short)equipmentData["ex_id"]));
                                    }
                                }
                            }
                            // Starts only the first data creation; each later one is started when
                            // the previous one completes.
                            UploadSetting();
                            break;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Can't find \"SystemInfo\" parameter in DB", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                MessageBox.Show(m_sMessage1, m_sError, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Downloads settings from the selected equipment. Unlike upload, all requests go to the
        /// controller at once, and the responses are converted afterwards.
        /// </summary>
        private void menu2020_Click(object sender, RoutedEventArgs e)
        {
            if (this.CheckIPAddressOverlap())
            {
                Dialog_ConnectEquipmentSelection dlgConnectEquipmentSelection = new Dialog_ConnectEquipmentSelection(DB, SystemName, true);
                dlgConnectEquipmentSelection.InitLanguage(LngData);
                dlgConnectEquipmentSelection.Title = m_sMenuTitle2;
                if (dlgConnectEquipmentSelection.ShowDialog() != false)
                {
                    System.Data.DataRow[] systemData = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                    if (systemData.Count() != 0)
                    {
                        Collections.ObservableCollection<short> selectedEquipmentNoList = dlgConnectEquipmentSelection.GetSelectedEquipmentNo();
                        DBDataConverter converterInstance = new DBDataConverter(DB, SystemName);
                        N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();

                        foreach (System.Data.DataRow dataRow in systemData)
                        {
                            foreach (short eqNo in selectedEquipmentNoList)
                            {
                                System.Data.DataRow[] equipmentsData = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + @"' and ex_id = " + eqNo.ToString());

                                if (equipmentsData.Count() != 0)
                                {
                                    foreach (System.Data.DataRow equipmentData in equipmentsData)
                                    {
                                        string ipAddress;
                                        int port;
                                        if ((short)equipmentData["network_id"] != 1)
                                        {
                                            ipAddress = equipmentData["wan_ip_addr"].ToString();
                                            port = (int)equipmentData["wan_webs_port"];
                                        }
                                        else
                                        {
                                            ipAddress = equipmentData["ip_address"].ToString();
                                            port = (int)equipmentData["webs_port"];
                                        }
                                        string password = commonFunctions.PasswordDecorder(dataRow["passwd"].ToString(), SystemName);

                                        CgiHostParam hostParam = new CgiHostParam(ipAddress, port, "file_download.cgi");
                                        CgiAuthItem authItem = new CgiAuthItem(SystemName, password);
                                        ExtendedCgiRequestParam tempParam = new ExtendedCgiRequestParam(hostParam, authItem, null, (short)equipmentData["ex_id"]);
                                        cfgDLRequestItems.Add(tempParam);
                                    }
                                }
                            }
                            // Each request is listed in cgiRequestItems before it reaches the
                            // controller, so that a callback arriving for it can be matched by
                            // GetCgiRequestParam.
                            foreach (ExtendedCgiRequestParam param in cfgDLRequestItems)
                            {
                                this.cgiRequestItems.Add(param);
                                this.cgiController.AddRequest(param);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(m_sMessage1, m_sError, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Exports files. The .pi8 part and the per-equipment config part are chosen independently
        /// in the dialog, so either one or both may run.
        /// </summary>
        private void menu2030_Click(object sender, RoutedEventArgs e)
        {
            if (this.CheckIPAddressOverlap())
            {
                Dialog_ExportFileSelection dlgExportFileSelection = new Dialog_ExportFileSelection(DB, SystemName, false);
                dlgExportFileSelection.InitLanguage(LngData);
                dlgExportFileSelection.Title = m_sMenuTitle3;
                if (dlgExportFileSelection.ShowDialog() != false)
                {
                    DBDataConverter converterInstance = new DBDataConverter(DB, SystemName);
                    if (dlgExportFileSelection.GetSelection_pi8())
                    {
                        Forms.SaveFileDialog dlgSaveFileDialog = new Forms.SaveFileDialog();
                        dlgSaveFileDialog.Filter = "PI8 files (*.pi8) |*.pi8";
                        // The default name is the system name in the current directory; the filter
                        // makes the dialog add the .pi8 extension.
                        dlgSaveFileDialog.FileName = Directory.GetCurrentDirectory() + "\\" + SystemName.ToString();

                        Forms.DialogResult dialogResult = dlgSaveFileDialog.ShowDialog();
                        if (dialogResult == Forms.DialogResult.OK)
                        {
                            this.SetOwner();
                            if (this.dlgProcessing != null)
                            {
                                this.dlgProcessing.IsActive = true;
                                this.dlgProcessing.Show();
                            }

                            string saveFilePath = dlgSaveFileDialog.FileName;
                            converterInstance.MakePI8File(saveFilePath, this.N8600MSInfo, this.SX200IPInfo, this.SXInfo);

                            if (this.dlgProcessing != null)
                            {
                                this.dlgProcessing.IsActive = false;
                                this.dlgProcessing.Hide();
                            }
                        }
                    }
                    if (dlgExportFileSelection.GetSelection_cfg())
                    {
                        Collections.ObservableCollection<short> selectedEquipmentNoList = dlgExportFileSelection.GetSelectedEquipmentNo();
                        this.SetOwner();

                        if (this.dlgProcessing != null)
                        {
                            this.dlgProcessing.IsActive = true;
                            this.dlgProcessing.Show();
                        }

                        // One MakeConfigFile call per selected equipment number; the converter
                        // decides where each file is written.
                        foreach (short eqNo in selectedEquipmentNoList)
                        {
                            converterInstance.MakeConfigFile(eqNo, this.N8600MSInfo, this.SX200IPInfo, this.SXInfo.Systems);
                        }

                        if (this.dlgProcessing != null)
                        {
                            this.dlgProcessing.IsActive = false;
                            this.dlgProcessing.Hide();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(m_sMessage1, m_sError, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Runs the firmware check dialog, but only after the duplicate-IP check passes.
        /// </summary>
        private void menu2040_Click(object sender, RoutedEventArgs e)
        {
            if (this.CheckIPAddressOverlap())
            {
                this.SetOwner();
                Dialog_FirmwareCheck dlgFirmwareCheck = new Dialog_FirmwareCheck(this.DB, SystemName, true, this.dlgProcessing);
                dlgFirmwareCheck.InitLanguage(LngData);
                dlgFirmwareCheck.ShowDialog();
            }
            else
            {
                MessageBox.Show(m_sMessage1, m_sError, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The About dialog is owned by the host window when one has been set.
        /// </summary>
        private void menu3010_Click(object sender, RoutedEventArgs e)
        {
            Dialog_About dlgAbout = new Dialog_About();
            dlgAbout.InitLanguage(LngData);

            if (this.Owner != null)
            {
                dlgAbout.Owner = this.Owner;
            }

            dlgAbout.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Applies localized texts. lngData is stored even when it is null, so later dialogs
        /// receive null; otherwise every key in the table sets the matching menu header or message
        /// string, unknown keys are ignored, and missing keys keep the defaults. Each value is read
        /// by looking up the key's index and then reading the value at that index.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
            this.LngData = lngData;

            if (lngData == null)
            {
                return;
            }

            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 5001:
                        this.menu1000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5002:
                        this.menu2000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5003:
                        this.menu3000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5101:
                        this.menu1010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5102:
                        this.menu1020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5103:
                        this.menu1030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5104:
                        this.menu1040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5111:
                        this.menu1050.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5121:
                        this.menu1080.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5201:
                        this.menu2010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5202:
                        this.menu2020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5203:
                        this.menu2030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5204:
                        this.menu2040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5255:
                        // Headers accept any object, but these fields are strings, so this cast
                        // throws if the table holds a non-string value.
                        this.m_sMenuTitle1 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5256:
                        this.m_sMenuTitle2 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5257:
                        this.m_sMenuTitle3 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 5301:
                        this.menu3010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 90001:
                        this.m_sError = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 91004:
                        this.m_sMessage3 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 91010:
                        this.m_sMessage1 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 91013:
                        this.m_sDlgTitle2 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 91014:
                        this.m_sMessage2 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 91015:
                        this.m_sMessage4 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        private bool CheckIPAddressOverlap()
        {
            System.Data.DataRow[] equipmentData = this.DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "ip_address");

            if (equipmentData.Count() != 0)
            {
                string ipAddress = "";
                foreach (System.Data.DataRow dataRow in equipmentData)
                {
                    if (ipAddress == dataRow["ip_address"].ToString())
                    {
                        return false;
                    }
                    ipAddress = dataRow["ip_address"].ToString();
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// On Yes, writes the same per-system .pi8 file as the save menu item; on No, nothing is
        /// written.
        /// </summary>
        public void DBUpdateConfirmation()
        {
            if (MessageBox.Show(m_sMessage2, m_sDlgTitle2, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                DBDataConverter converterDB2PI8 = new DBDataConverter(DB, SystemName);

                this.SetOwner();
                if (this.dlgProcessing != null)
                {
                    this.dlgProcessing.IsActive = true;
                    this.dlgProcessing.Show();
                }

                string workFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000\" + SystemName);
                if (!Directory.Exists(workFolder))
                {
                    Directory.CreateDirectory(workFolder);
                }

                string sSaveFile = workFolder + @"\" + SystemName + ".pi8";

                converterDB2PI8.MakePI8File(sSaveFile, this.N8600MSInfo, this.SX200IPInfo, this.SXInfo);

                if (this.dlgProcessing != null)
                {
                    this.dlgProcessing.IsActive = false;
                    this.dlgProcessing.Hide();
                }
            }
        }

        /// <summary>
        /// Finds the issued request a callback refers to. It returns null when the host is not an
        /// ExtendedCgiRequestParam or is no longer in cgiRequestItems; callers then skip all
        /// bookkeeping and only check for completion.
        /// </summary>
        private ExtendedCgiRequestParam GetCgiRequestParam(ICgiHostInfo host)
        {
            ExtendedCgiRequestParam param = null;

            if (host is ExtendedCgiRequestParam)
            {
                foreach (ExtendedCgiRequestParam requestParam in this.cgiRequestItems)
                {
                    if (requestParam == host)
                    {
                        param = requestParam;
                        break;
                    }
                }
            }

            return param;
        }

        /// <summary>
        /// Called after every callback and every finished conversion. Pending download texts come
        /// first: a conversion is started and comes back here when it is done. Only when nothing is
        /// outstanding are the download post-processing, the failure report and re-enabling of the
        /// owner run.
        /// </summary>
        private void CheckCgiRequestFinished()
        {
            if (this.cfgDLSettingItems.Count > 0)
            {
                this.ConvertDownloadedCfgToDB();
            }
            else if (this.cgiRequestItems.Count == 0 && this.cfgULDataRequestItems.Count == 0)
            {
                // Clearing the list first means the post-processing runs once per download
                // operation, even though this method is reached many times.
                if (this.cfgDLRequestItems.Count > 0)
                {
                    this.cfgDLRequestItems.Clear();
                    this.ReceivedSettingDataPostProcess();
                }

                this.cgiController.ShowProcessingDialog(false);

                if (this.cgiTimeoutEquipments.Count > 0)
                {
                    this.cgiTimeoutEquipments.Sort();
                    string tmpMessage = m_sMessage3 + "\n";
                    short currentHundredSeries = -1;
                    foreach (short i in this.cgiTimeoutEquipments)
                    {
                        // Numbers are grouped by tens, with one line per group. For the sorted
                        // numbers 3, 7, 12, 15 and 21 the series goes -1, 0, 0, 1, 1, 2, giving
                        // the lines "No.3, No.7", "No.12, No.15" and "No.21".
                        if (currentHundredSeries < i / 10)
                        {
                            tmpMessage += "\n No." + i.ToString();
                        }
                        else
                        {
                            tmpMessage += ", No." + i.ToString();
                        }
                        currentHundredSeries = (short)(i / 10);
                    }
                    MessageBox.Show(tmpMessage);
                }
                this.cgiTimeoutEquipments.Clear();

                // Owner must be set here. It was disabled by cgiCommunicationActiveness when the
                // requests began.
                this.Owner.IsEnabled = true;
            }
        }

        /// <summary>
        /// Runs on a worker thread. The response is split at CRLF, so "a\r\nb\r\nc" gives a, b, c
        /// and "a\r\n" gives only a; an empty message is ignored. The lines are applied with
        /// SetCfgData and then SetCfgData_remort, and the host is notified with "Update_ms_200ip".
        /// </summary>
        private void CheckReceivedSettingData(string recvMessage)
        {
            if (recvMessage.Length > 0)
            {
                int index;
                string temp = recvMessage;
                Collections.ObservableCollection<string> cfgData = new Collections.ObservableCollection<string>();

                while ((index = temp.IndexOf("\r\n")) != -1)
                {
                    cfgData.Add(temp.Substring(0, index));
                    temp = temp.Substring(index + 2);
                }
                if (temp.Length > 0)
                {
                    cfgData.Add(temp);
                }

                DBDataConverter converterDB2PI8 = new DBDataConverter(DB, SystemName);
                converterDB2PI8.SetCfgData(cfgData, true);
                converterDB2PI8.SetCfgData_remort(cfgData);
                this.SendMessage("Update_ms_200ip", null);
            }
        }

        /// <summary>
        /// For every equipment row of the system, sets sta_type on its station row with the same id
        /// and line_no 1, based on ex_type. Several equipment types map to one shared station type,
        /// others copy their own name, and types not listed are left unchanged. Each listed
        /// equipment needs such a station row, or ElementAt(0) throws.
        /// </summary>
        private void ReceivedSettingDataPostProcess()
        {
            System.Data.DataRow[] DBRow = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
            foreach (System.Data.DataRow e in DBRow)
            {
                switch (e["ex_type"].ToString())
                {
                    case "N-8500MS":
                        System.Data.DataRow[] DBRow85 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow85.ElementAt(0)["sta_type"] = "N-8500MS";
                        break;
                    case "N-8510MS":
                        System.Data.DataRow[] DBRow8510 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow8510.ElementAt(0)["sta_type"] = "N-8510/5MS";
                        break;
                    case "N-8515MS":
                        System.Data.DataRow[] DBRow8515 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow8515.ElementAt(0)["sta_type"] = "N-8510/5MS";
                        break;
                    case "N-8510/5MS":
                        System.Data.DataRow[] DBRow851x = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow851x.ElementAt(0)["sta_type"] = "N-8510/5MS";
                        break;
                    case "N-8540DS":
                        System.Data.DataRow[] DBRow85xDS = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow85xDS.ElementAt(0)["sta_type"] = "N-8540DS";
                        break;
                    case "N-8640DS":
                    case "N-8650DS":
                    case "N-8640/50DS":
                        System.Data.DataRow[] DBRow864x = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow864x.ElementAt(0)["sta_type"] = "N-8640DS";
                        break;
                    case "N-8600MS":
                        System.Data.DataRow[] DBRow86 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow86.ElementAt(0)["sta_type"] = "N-8600MS";
                        break;
                    case "N-8610MS":
                        System.Data.DataRow[] DBRow8610 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow8610.ElementAt(0)["sta_type"] = "N-8610MS";
                        break;
                    case "N-8616MS":
                        System.Data.DataRow[] DBRow8616 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow8616.ElementAt(0)["sta_type"] = "N-8616MS";
                        break;
                    case "N-8610RM":
                        System.Data.DataRow[] DBRow8810 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow8810.ElementAt(0)["sta_type"] = "N-8610RM";
                        break;
                    case "N-8000AL":
                        System.Data.DataRow[] DBRow8000 = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + e["id"].ToString() + " and line_no = 1");
                        DBRow8000.ElementAt(0)["sta_type"] = "N-8000AL";
                        break;
                }
            }
        }

        private delegate ExtendedCgiRequestParam CfgDataCreatedAsyncDelegate(ExtendedCgiRequestParam dataRequest);
        private delegate void CfgDataCreatedCallbackDelegate(ExtendedCgiRequestParam data);

        /// <summary>
        /// Takes the next queued upload and builds its post data on a thread-pool thread through
        /// the delegate's BeginInvoke. An empty queue does nothing. Only one creation runs at a
        /// time, because the next one is started only from the UI-thread continuations.
        /// </summary>
        private void UploadSetting()
        {
            if (this.cfgULDataRequestItems.Count > 0)
            {
                ExtendedCgiRequestParam dataRequest = this.cfgULDataRequestItems.Dequeue();

                CfgDataCreatedAsyncDelegate asyncOperation = new CfgDataCreatedAsyncDelegate(this.CreateCfgData);

                asyncOperation.BeginInvoke(dataRequest, new AsyncCallback(CreateCfgDataCallback), asyncOperation);
            }
        }

        /// <summary>
        /// Runs on a worker thread. Builds a multipart form with "access" set to "APP" and "file"
        /// holding the equipment's config text encoded as Shift_JIS, then returns a new parameter
        /// with the same host, credentials and equipment number plus that form.
        /// </summary>
        private ExtendedCgiRequestParam CreateCfgData(ExtendedCgiRequestParam dataRequest)
        {
            DBDataConverter converterDB2PI8 = new DBDataConverter(DB, SystemName);
            CgiMultipartFormPostDataCreator postData = new CgiMultipartFormPostDataCreator();

            postData.AddPostData(new MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter.CgiStringToMultipartForm("access", "APP"));
            postData.AddPostData(new MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter.CgiStringToMultipartForm("file", converterDB2PI8.GetConfigFileDataByString(dataRequest.EquipmentNumber, this.N8600MSInfo, this.SX200IPInfo, this.SXInfo.Systems)
                                                                                                    , Encoding.GetEncoding("Shift_JIS")));
            ExtendedCgiRequestParam providedParam = new ExtendedCgiRequestParam(dataRequest.HostParam, dataRequest.Auth, postData, dataRequest.EquipmentNumber);
            return providedParam;
        }

        /// <summary>
        /// Runs on the thread-pool thread when CreateCfgData ends; the delegate itself is passed as
        /// the async state, so EndInvoke can be called on it.
        /// </summary>
        private void CreateCfgDataCallback(IAsyncResult ar)
        {
            try
            {
                CfgDataCreatedAsyncDelegate del = (CfgDataCreatedAsyncDelegate)ar.AsyncState;
                ExtendedCgiRequestParam param = del.EndInvoke(ar);
                // EndInvoke rethrows any exception from CreateCfgData, which is logged here. In
                // that case this equipment is skipped, and the remaining queued uploads continue
                // on the UI thread.
                this.currentDispatcher.BeginInvoke(new CfgDataCreatedCallbackDelegate(this.CreateCfgDataThreadSync), param);
            }
            catch (Exception err)
            {
                new WriteLog(err);
                this.currentDispatcher.BeginInvoke(new Action(this.CreateCfgDataFailedThreadSync));
            }
        }

        /// <summary>
        /// After a failed data creation, starts the next queued upload, or checks for completion if
        /// this was the last one, so a failure does not stall the chain.
        /// </summary>
        private void CreateCfgDataFailedThreadSync()
        {
            if (this.cfgULDataRequestItems.Count > 0)
            {
                this.UploadSetting();
            }
            else
            {
                this.CheckCgiRequestFinished();
            }
        }

        /// <summary>
        /// UI-thread continuation. The request is listed before it is submitted, and then the next
        /// data creation starts.
        /// </summary>
        private void CreateCfgDataThreadSync(ExtendedCgiRequestParam request)
        {
            this.cgiRequestItems.Add(request);
            this.cgiController.AddRequest(request);
            this.UploadSetting();
        }

        private delegate void DLCfgToDBAsyncDelegate(string cfgData);
        private delegate void DLCfgToDBCallbackDelegate();

        /// <summary>
        /// Dequeues one download text and converts it on a worker thread through
        /// CheckReceivedSettingData.
        /// </summary>
        private void ConvertDownloadedCfgToDB()
        {
            /* Checking whether the conversion procedure is run or not, because the times of check does not match the times of completion of the procedure.
             * The isDLCgiToDBProcessEnabled is for checking overlapping processing. */
            if (!this.isDLCgiToDBProcessEnabled && this.cfgDLSettingItems.Count > 0)
            {
                this.isDLCgiToDBProcessEnabled = true;
                string dlCfgData = this.cfgDLSettingItems.Dequeue();
                DLCfgToDBAsyncDelegate asyncOperation = new DLCfgToDBAsyncDelegate(this.CheckReceivedSettingData);

                asyncOperation.BeginInvoke(dlCfgData, new AsyncCallback(ConvertDownloadedCfgToDBCallback), asyncOperation);
            }
        }

        /// <summary>
        /// Runs on the worker thread after the conversion and schedules the UI-thread continuation.
        /// </summary>
        private void ConvertDownloadedCfgToDBCallback(IAsyncResult ar)
        {
            try
            {
                DLCfgToDBAsyncDelegate del = (DLCfgToDBAsyncDelegate)ar.AsyncState;
                this.currentDispatcher.BeginInvoke(new DLCfgToDBCallbackDelegate(this.ConvertDownloadedCfgToDBThreadSync), null);
            }
            catch (Exception err)
            {
                new WriteLog(err);
            }
        }

        /// <summary>
        /// Clears the guard before checking again, so the next queued download text can start
        /// converting.
        /// </summary>
        private void ConvertDownloadedCfgToDBThreadSync()
        {
            this.isDLCgiToDBProcessEnabled = false;
            this.CheckCgiRequestFinished();
        }

        /// <summary>
        /// Makes the processing dialog owned by the host window when both exist.
        /// </summary>
        private void SetOwner()
        {
            if (this.dlgProcessing != null && this.Owner != null)
            {
                this.dlgProcessing.Owner = this.Owner;
            }
        }

        /// <summary>
        /// Forwards a (kind, data) pair to the host when it has subscribed.
        /// </summary>
        private void SendMessage(string kind, object data)
        {
            if (this.m_dlgSendMessage != null)
            {
                this.m_dlgSendMessage(kind, data);
            }
        }

        #region ICgiControllerCallback Members

        /// <summary>
        /// Success callback. The request kind is found by a substring of its URL. An upload or
        /// reset reply containing "RESET" in any letter case queues reset.cgi for the same host,
        /// credentials and equipment; since that URL also contains "reset.cgi", its reply is
        /// handled the same way. A download reply is queued for conversion.
        /// </summary>
        public void cgiCommunicationDone(ICgiHostInfo host, HttpStatusCode code, string description, string recvMessage)
        {
            ExtendedCgiRequestParam requestParam = this.GetCgiRequestParam(host);
            if (requestParam != null)
            {
                string targetPath = requestParam.GetUrl() ?? string.Empty;

                // IndexOf > 0 requires the name to appear somewhere after the first character of
                // the URL.
                if (targetPath.IndexOf("file_upload.cgi") > 0 || targetPath.IndexOf("reset.cgi") > 0)
                {
                    if (recvMessage.ToUpper().Contains("RESET"))
                    {
                        ExtendedCgiRequestParam tempParam = new ExtendedCgiRequestParam(new CgiHostParam(host.GetIPAddress(), (int)host.GetPort(), "reset.cgi?access=APP")
                                                                                    , requestParam.Auth, null, requestParam.EquipmentNumber);

                        this.cgiRequestItems.Add(tempParam);
                        // The reset request is listed before the original one is removed below, so
                        // cgiRequestItems never becomes empty in between and completion cannot
                        // fire early.
                        this.cgiController.AddPrimaryRequest(tempParam);
                    }
                    else if (recvMessage.ToUpper().Contains("OK"))
                    {
                    }
                }
                else if (targetPath.IndexOf("file_download.cgi") > 0)
                {
                    this.cfgDLSettingItems.Enqueue(recvMessage);
                }

                this.cgiRequestItems.Remove(requestParam);
            }

            this.CheckCgiRequestFinished();
        }

        /// <summary>
        /// Error callback. An HTTP 401 retries the same request with other credentials; any other
        /// failure, or running out of credentials, records the equipment as failed.
        /// </summary>
        public void cgiCommunicationError(ICgiHostInfo host, Exception e)
        {
            ExtendedCgiRequestParam requestParam = this.GetCgiRequestParam(host);

            if (requestParam != null)
            {
                if (e is WebException)
                {
                    switch ((e as WebException).Status)
                    {
                        case WebExceptionStatus.ProtocolError:
                            {
                                CgiAuthItem item = null;
                                if (((e as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
                                {
                                    // Credentials not in the list are the system's own, so they
                                    // are replaced by the fixed fallback pair, unless they already
                                    // are that pair.
                                    if (!this.cgiAuthItems.Contains(requestParam.Auth))
                                    {
                                        if (!(requestParam.Auth.SystemName == "N-8000" && requestParam.Auth.Password == "guest"))
                                        {
                                            item = new CgiAuthItem("N-8000", "guest");
                                        }
                                    }
                                    if (item == null)
                                    {
                                        // The loop leaves index one past the failed pair. With the
                                        // list [A, B], failing with A gives 1, so B is tried next;
                                        // failing with B gives 2, equal to Count, so the dialog
                                        // asks the user. Failing with the fallback pair, which is
                                        // not in the list, also leaves index equal to Count.
                                        int index = 0;
                                        foreach (CgiAuthItem tempItem in this.cgiAuthItems)
                                        {
                                            index++;
                                            if (tempItem == requestParam.Auth)
                                            {
                                                break;
                                            }
                                        }
                                        if (index < this.cgiAuthItems.Count)
                                        {
                                            item = this.cgiAuthItems.ElementAt(index);
                                        }
                                        else
                                        {
                                            Dialog_ConnectionUnauthorized dlgConnUnauth = new Dialog_ConnectionUnauthorized();
                                            dlgConnUnauth.InitLanguage(LngData);
                                            dlgConnUnauth.IPAddress = requestParam.HostParam.ipAddress;

                                            if (dlgConnUnauth.ShowDialog() != false)
                                            {
                                                bool isDifferent = true;
                                                foreach (CgiAuthItem tempItem in this.cgiAuthItems)
                                                {
                                                    if (tempItem.SystemName == dlgConnUnauth.GetSystemName()
                                                        && tempItem.Password == dlgConnUnauth.GetPassword())
                                                    {
                                                        isDifferent = false;
                                                        break;
                                                    }
                                                }

                                                // The entered pair is always used for the retry, but
                                                // it is added to the list only when no stored pair
                                                // has the same name and password.
                                                item = new CgiAuthItem(dlgConnUnauth.GetSystemName(), dlgConnUnauth.GetPassword());
                                                if (isDifferent)
                                                {
                                                    this.cgiAuthItems.Add(item);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (item != null)
                                {
                                    // The retry is a new request with the same host, data and
                                    // equipment number and the new credentials; it is listed
                                    // before it is sent so its callback can be matched.
                                    ExtendedCgiRequestParam tempParam = new ExtendedCgiRequestParam(requestParam.HostParam, item, requestParam.DataCreator, requestParam.EquipmentNumber);

                                    this.cgiRequestItems.Add(tempParam);
                                    this.cgiController.AddRequest(tempParam);
                                }
                                else
                                {
                                    // Reached when the dialog was cancelled; the equipment is
                                    // reported as failed, and removing it from the download list
                                    // keeps it out of the post-processing count.
                                    this.cfgDLRequestItems.Remove(requestParam);
                                    this.cgiTimeoutEquipments.Add(requestParam.EquipmentNumber);
                                }
                            }
                            break;
                        default:
                            this.cfgDLRequestItems.Remove(requestParam);
                            this.cgiTimeoutEquipments.Add(requestParam.EquipmentNumber);
                            break;
                    }
                }
                else
                {
                    this.cfgDLRequestItems.Remove(requestParam);
                    this.cgiTimeoutEquipments.Add(requestParam.EquipmentNumber);
                }

                this.cgiRequestItems.Remove(requestParam);
            }

            this.CheckCgiRequestFinished();         
        }

        /// <summary>
        /// True disables the owner window and shows the processing dialog. False is ignored here;
        /// the window is enabled again only in CheckCgiRequestFinished.
        /// </summary>
        public void cgiCommunicationActiveness(bool state)
        {
            if (state)
            {
                this.Owner.IsEnabled = false;
                this.cgiController.ShowProcessingDialog(true);
            }
        }

        #endregion
    }
}
