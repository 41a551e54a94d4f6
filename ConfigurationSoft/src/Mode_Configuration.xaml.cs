/*
 * Hosts the configuration screen: it hands one ConfigDataSet, a system name, language text and
 * several equipment info objects to many child settings controls, and drives the per-equipment
 * tabs. InitConfigMode has to run before any tab loads, because it stores the data set that the
 * SystemName setter (through SetSystem) and every Loaded and selection handler query. Each
 * equipment tab's Loaded handler clears the shared m_eqSelectionBindSource, refills it from the
 * Equipment table filtered by ex_type, and selects the first entry. Its selection handler maps the
 * chosen entry back to the row's id, sets that id on every sub-control of the tab, and initializes
 * only the sub-control whose sub-tab is showing. The station tab adds two more bind sources, for
 * stations and line numbers, and their combo boxes move each other's selection. Menu events from
 * MenuCtrl are passed on unchanged through m_dlgSendEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;

using System.Data;
using MELDARIA;
using ConfigurationSoft.Systems.N8000;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// Mode_Configuration.xaml の相互作用ロジック
    /// </summary>
    public partial class Mode_Configuration : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The shared configuration data set. InitConfigMode assigns it and hands the same
        /// reference to every child control. All Loaded and selection handlers here query its
        /// Equipment, Station and SystemInfo tables, so it has to be set before any tab loads.
        /// </summary>
        public ConfigDataSet DB
        {
            get;
            set;
        }
        /// <summary>
        /// Dispatcher of the thread that ran the constructor, captured once when the control is
        /// built.
        /// </summary>
        System.Windows.Threading.Dispatcher m_dspCallback;
        /// <summary>
        /// One equipment list shared by every equipment tab: EX, MI, RS, IP, station, CO, AL, AF,
        /// DI and ExtIF. Each tab's Loaded handler clears and refills it, so its indexes only match
        /// the tab that loaded last. The selection handlers index into it with the combo box's
        /// SelectedIndex.
        /// </summary>
        EquipmentSelectionBindSource m_eqSelectionBindSource;
        /// <summary>
        /// Station entries for the station tab. Only TabControl_Station_Loaded fills it. The
        /// line-number handler searches it to turn a chosen line into a station index.
        /// </summary>
        StationSelectionBindSource m_staSelectionBindSource;
        /// <summary>
        /// Line-number entries for the unit currently chosen on the station tab.
        /// InitExchangeLineNoComboBox rebuilds it each time the unit or the station changes.
        /// </summary>
        LineNoSelectionBindSource m_lineNoSelectionBindSource;
        /// <summary>
        /// Raised by OnReceiveMenuEvent with the same two arguments the menu control sent.
        /// Subscribers of this control get every menu event without subscribing to MenuCtrl
        /// themselves.
        /// </summary>
        public event System.Action<Object, Object> m_dlgSendEvent;
        /// <summary>
        /// Setting the name stores it and then runs SetSystem, even when the new value equals the
        /// old one. SetSystem uses DB and pushes the name to every child control, so DB has to be
        /// assigned first. Reading only returns the stored field.
        /// </summary>
        public string SystemName
        {
            get { return m_systemName; }
            set
            {
                m_systemName = value;
                SetSystem();
            }
        }

        /// <summary>
        /// Builds the three bind sources before any Loaded handler can run, because those handlers
        /// call ClearData on them directly. It also hooks the menu control's event so menu actions
        /// are relayed through m_dlgSendEvent.
        /// </summary>
        public Mode_Configuration()
        {
            InitializeComponent();

            m_dspCallback = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            m_eqSelectionBindSource = new EquipmentSelectionBindSource();
            m_staSelectionBindSource = new StationSelectionBindSource();
            m_lineNoSelectionBindSource = new LineNoSelectionBindSource();
            // Subscribed once per instance, so for this control's whole lifetime every MenuCtrl
            // menu event reaches OnReceiveMenuEvent.
            MenuCtrl.m_dlgMenu += OnReceiveMenuEvent;
        }

        /// <summary>
        /// DB is assigned before SystemName because the SystemName setter calls SetSystem, which
        /// passes DB to DBConfig.MakeNewSystem and then sets SystemName on the children. As a
        /// result every child receives its SystemName before its DB, which the following lines
        /// assign. Calling this again with another data set repeats the whole sequence.
        /// </summary>
        public void InitConfigMode(ConfigDataSet dataSet, String systemName)
        {
            DB = dataSet;
            this.SystemName = systemName;

            // Every child gets the same ConfigDataSet reference. The tab handlers here and all
            // child controls therefore work on one set of tables rather than separate copies.
            MenuCtrl.DB = dataSet;  /* Menu */
            
            EquipmentRegistrationCtrl.DB = dataSet;

            StationTableCtrl.DB = dataSet;

            SystemFunctionSettingsCtrl.DB = dataSet;

            NetworkComRegistrationCtrl.DB = dataSet;

            MulticastRegistrationSettingsCtrl.DB = dataSet;

            // One network settings control per equipment tab. Each one's ID is set later by the
            // selection handler of the matching tab.
            NetworkSettingsCtrl_Ex.DB = dataSet;
            NetworkSettingsCtrl_MI.DB = dataSet;
            NetworkSettingsCtrl_RS.DB = dataSet;
            NetworkSettingsCtrl_IP.DB = dataSet;
            NetworkSettingsCtrl_CO.DB = dataSet;
            NetworkSettingsCtrl_AL.DB = dataSet;
            NetworkSettingsCtrl_AF.DB = dataSet;
            NetworkSettingsCtrl_DI.DB = dataSet;
            NetworkSettingsCtrl_ExtIF.DB = dataSet;

            FSSettingsCtrl_Ex.DB = dataSet;
            FSSettingsCtrl_MI.DB = dataSet;

            SpeedDialSettingsCtrl_IP.DB = dataSet;
            SpeedDialSettingsCtrl_Sta.DB = dataSet;

            AudioIOSettingsCtrl_MI.DB = dataSet;

            FunctionSettings1Ctrl_Ex.DB = dataSet;
            FunctionSettings1Ctrl_IP.DB = dataSet;
            FunctionSettings1Ctrl_MI.DB = dataSet;
            FunctionSettings1Ctrl_RS.DB = dataSet;
            FunctionSettings1Ctrl_AL.DB = dataSet;
            FunctionSettings1Ctrl_DI.DB = dataSet;

            FunctionSettings2Ctrl_Sta.DB = dataSet;
            FunctionSettings2Ctrl_IP.DB = dataSet;
            FunctionSettings2Ctrl_CO.DB = dataSet;
            FunctionSettings2Ctrl_AL.DB = dataSet;

            // FunctionSettings3Ctrl and FunctionSettings4Ctrl have no suffix because each serves a
            // single tab: the CO tab and the AF tab respectively, as their selection handlers
            // below show.
            FunctionSettings3Ctrl.DB = dataSet;
            FunctionSettings4Ctrl.DB = dataSet;

            ScanMonitorSettingsCtrl_IP.DB = dataSet;
            ScanMonitorSettingsCtrl_Sta.DB = dataSet;
            ScanMonitorSettingsCtrl_AL.DB = dataSet;
            ScanMonitorSettingsCtrl_CO.DB = dataSet;

            ContactInputSettingsCtrl_MI.DB = dataSet;
            ContactInputSettingsCtrl_DI.DB = dataSet;

            ContactOutputSettingsCtrl_MI.DB = dataSet;
            ContactOutputSettingsCtrl_DI.DB = dataSet;
            ContactOutputSettingsCtrl_AF.DB = dataSet;

            // SubStationCommonSettingsCtrl is driven from the RS tab, where it is the third
            // sub-tab.
            SubStationCommonSettingsCtrl.DB = dataSet;

            // PagingRegistrationCtrl, BlockingGroupRegistrationCtrl, ResponseGroupRegistrationCtrl
            // and BlockingToRegistrationCtrl receive DB and SystemName here, but no handler in
            // this class gives them an ID.
            PagingRegistrationCtrl.DB = dataSet;

            BlockingGroupRegistrationCtrl.DB = dataSet;

            ResponseGroupRegistrationCtrl.DB = dataSet;

            BlockingToRegistrationCtrl.DB = dataSet;

            // EmergencyMessageSettingsCtrl_IP and RMSettingsCtrl_IP get their ID from the IP
            // station tab handlers.
            EmergencyMessageSettingsCtrl_IP.DB = dataSet;

            RMSettingsCtrl_IP.DB = dataSet;
        }

        /// <summary>
        /// Runs from the SystemName setter. It first passes the current DB and name to
        /// DBConfig.MakeNewSystem, then copies the name to the children. So the data set has been
        /// through MakeNewSystem before any child sees the new name.
        /// </summary>
        private void SetSystem()
        {
            DBConfig dbc = new DBConfig();
            // A new DBConfig is created on every call; no instance is kept between calls.
            dbc.MakeNewSystem(DB, this.SystemName);

            // The name goes to the same child controls that receive DB in InitConfigMode, listed
            // in a slightly different order. A control added to one list gets nothing from the
            // other unless it is added there too.
            MenuCtrl.SystemName = m_systemName;

            EquipmentRegistrationCtrl.SystemName = m_systemName;
            SystemFunctionSettingsCtrl.SystemName = m_systemName;
            StationTableCtrl.SystemName = m_systemName;
            NetworkComRegistrationCtrl.SystemName = m_systemName;
            MulticastRegistrationSettingsCtrl.SystemName = m_systemName;

            NetworkSettingsCtrl_Ex.SystemName = m_systemName;
            NetworkSettingsCtrl_MI.SystemName = m_systemName;
            NetworkSettingsCtrl_RS.SystemName = m_systemName;
            NetworkSettingsCtrl_IP.SystemName = m_systemName;
            NetworkSettingsCtrl_CO.SystemName = m_systemName;
            NetworkSettingsCtrl_AL.SystemName = m_systemName;
            NetworkSettingsCtrl_AF.SystemName = m_systemName;
            NetworkSettingsCtrl_DI.SystemName = m_systemName;
            NetworkSettingsCtrl_ExtIF.SystemName = m_systemName;

            FSSettingsCtrl_Ex.SystemName = m_systemName;
            FSSettingsCtrl_MI.SystemName = m_systemName;

            SpeedDialSettingsCtrl_IP.SystemName = m_systemName;
            SpeedDialSettingsCtrl_Sta.SystemName = m_systemName;

            AudioIOSettingsCtrl_MI.SystemName = m_systemName;

            FunctionSettings1Ctrl_Ex.SystemName = m_systemName;
            FunctionSettings1Ctrl_IP.SystemName = m_systemName;
            FunctionSettings1Ctrl_MI.SystemName = m_systemName;
            FunctionSettings1Ctrl_RS.SystemName = m_systemName;
            FunctionSettings1Ctrl_AL.SystemName = m_systemName;
            FunctionSettings1Ctrl_DI.SystemName = m_systemName;

            FunctionSettings2Ctrl_Sta.SystemName = m_systemName;
            FunctionSettings2Ctrl_IP.SystemName = m_systemName;
            FunctionSettings2Ctrl_CO.SystemName = m_systemName;
            FunctionSettings2Ctrl_AL.SystemName = m_systemName;

            FunctionSettings3Ctrl.SystemName = m_systemName;
            FunctionSettings4Ctrl.SystemName = m_systemName;

            ScanMonitorSettingsCtrl_IP.SystemName = m_systemName;
            ScanMonitorSettingsCtrl_Sta.SystemName = m_systemName;
            ScanMonitorSettingsCtrl_AL.SystemName = m_systemName;
            ScanMonitorSettingsCtrl_CO.SystemName = m_systemName;

            ContactInputSettingsCtrl_MI.SystemName = m_systemName;
            ContactInputSettingsCtrl_DI.SystemName = m_systemName;

            ContactOutputSettingsCtrl_MI.SystemName = m_systemName;
            ContactOutputSettingsCtrl_DI.SystemName = m_systemName;
            ContactOutputSettingsCtrl_AF.SystemName = m_systemName;

            SubStationCommonSettingsCtrl.SystemName = m_systemName;

            PagingRegistrationCtrl.SystemName = m_systemName;

            BlockingGroupRegistrationCtrl.SystemName = m_systemName;

            ResponseGroupRegistrationCtrl.SystemName = m_systemName;

            BlockingToRegistrationCtrl.SystemName = m_systemName;

            EmergencyMessageSettingsCtrl_IP.SystemName = m_systemName;

            RMSettingsCtrl_IP.SystemName = m_systemName;
        }

        /// <summary>
        /// Reads and writes tab4060.Visibility directly, with no stored copy. Reading it returns
        /// whatever the tab currently has, including values set from elsewhere.
        /// </summary>
        public Visibility EmergMessageEnable
        {
            get
            {
                return (tab4060.Visibility);
            }
            set
            {
                tab4060.Visibility = value;
            }
        }

        /// <summary>
        /// Kept only so the setter below has a value to hand out; no getter exposes it.
        /// </summary>
        SortedList<Int32, ConfigurationSoft.Systems.N8000.N8600MS> m_N8600MSInfo;
        /// <summary>
        /// Backing field for SystemName. SetSystem copies it to the children, while the query
        /// handlers read it through the SystemName property.
        /// </summary>
        private String m_systemName;
        /// <summary>
        /// Write-only property. Each assignment stores the list and hands the same SortedList
        /// reference to five child controls, so later changes to that list are seen by all of them.
        /// </summary>
        public System.Collections.Generic.SortedList<Int32, ConfigurationSoft.Systems.N8000.N8600MS> N8600MSInfo
        {
            set
            {
                m_N8600MSInfo = value;
                EquipmentRegistrationCtrl.N8600MSInfo = m_N8600MSInfo;
                RMSettingsCtrl_IP.N8600MSInfo = m_N8600MSInfo;
                PatternSettings_IP.N8600MSInfo = m_N8600MSInfo;
                ExternalSystemSetting_SX.N8600MSInfo = m_N8600MSInfo;
                MenuCtrl.N8600MSInfo = m_N8600MSInfo;
            }
        }
        ISX200IPManager m_iSX200IPInfo;
        /// <summary>
        /// Write-only property. Each assignment passes the same manager reference to three child
        /// controls.
        /// </summary>
        public ISX200IPManager SX200IPInfo
        {
            set
            {
                m_iSX200IPInfo = value;
                EquipmentRegistrationCtrl.SX200IPInfo = m_iSX200IPInfo;
                ExternalSystemSetting_SX.SX200IPInfo = m_iSX200IPInfo;
                MenuCtrl.SX200IPInfo = m_iSX200IPInfo;
            }
        }

        SXSystems m_sxInfo;
        /// <summary>
        /// The three settings controls receive only the Systems member, read once at assignment;
        /// MenuCtrl receives the whole SXSystems object. A null value throws at the first .Systems
        /// access, after m_sxInfo has been overwritten and before any child is changed.
        /// </summary>
        public SXSystems SXInfo
        {
            set
            {
                m_sxInfo = value;
                ExternalSystemSetting_SX.SXInfo = m_sxInfo.Systems;
                RMSettingsCtrl_IP.SXInfo = m_sxInfo.Systems;
                PatternSettings_IP.SXInfo = m_sxInfo.Systems;
                MenuCtrl.SXInfo = m_sxInfo;
            }
        }

        /// <summary>
        /// Applies localized text in two steps. First it sets this control's own tab headers, group
        /// headers and labels through a switch on each key in lngData.LngList. Then it calls
        /// InitLanguage on each listed child with the same data. A null lngData does nothing at
        /// all, not even the child calls. Keys the switch does not list are ignored here but still
        /// reach the children.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;

            // The keys are copied into a List first, so the loop walks a fixed snapshot. Each
            // value is then fetched by turning the key back into its index with IndexOfKey and
            // reading GetByIndex, which returns the entry for that same key.
            List<Int32> keyList = (from Int32 key in lngData.LngList.GetKeyList() select key).ToList();

            foreach (Int32 key in keyList)
            {
                // Header properties accept any object, so values are assigned as they are. Text
                // properties need a string, so those cases cast with (String), which throws if the
                // stored value is not a string.
                switch (key)
                {
                    case 201:   this.tab1000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 211:   this.tab2000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 221:   this.tab3000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 231:   this.tab10000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 241:   this.tab4000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 251:   this.tab5000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 261:   this.tab11000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 271:   this.tab12000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 281:   this.tab13000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 291:   this.tab14000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 296:   this.tab15000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 301:   this.tab6000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 311:   this.tab7000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20101: this.tab1010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20102: this.tab1020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20103: this.tab1030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20104: this.tab1040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20105: this.tab1050.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20106: this.tab1060.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20131: this.tbNetComSettingsTitle.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 20132: this.tbNetComSettingsExplanation.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;

                    case 21001: this.grpEXSelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21002: this.grpMISelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    // One key can drive several controls. 21003 sets both station group headers,
                    // and 21021 and 21022 each set a pair of controls, so the two equipment
                    // selectors show the same text.
                    case 21003: this.grpStaSelect1.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.grpStaSelect2.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21004: this.grpRSSelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21005: this.grpCOSelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21006: this.grpALSelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21007: this.grpAFSelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21008: this.grpDISelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21009: this.grpExtIFSelect.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21021: this.tbEXNo1.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbEXNo2.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21022: this.tbEXName1.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbEXName2.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21101: this.tab2010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21102: this.tab2020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 21103: this.tab2030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 22101: this.tab3010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 22102: this.tab3020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 22103: this.tab3030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 22104: this.tab3040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 22105: this.tab3050.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 22106: this.tab3060.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 23101: this.tab10010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 23102: this.tab10030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 23103: this.tab10040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24101: this.tab4010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24102: this.tab4020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24103: this.tab4030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24104: this.tab4040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24105: this.tab4050.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24106: this.tab4060.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24107: this.tab4070.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 24108: this.tab4080.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 25101: this.tab5010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 25102: this.tab5020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 25103: this.tab5030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 26101: this.tab11010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 26102: this.tab11020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 26103: this.tab11030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 26104: this.tab11040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 27101: this.tab12010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 27102: this.tab12020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 27103: this.tab12030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 27104: this.tab12040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 28101: this.tab13010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 28103: this.tab13030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 28104: this.tab13060.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 29101: this.tab14010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 29102: this.tab14020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 29103: this.tab14030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 29104: this.tab14040.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 31101: this.tab7010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 31102: this.tab7020.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 31103: this.tab7030.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 32101: this.tab15010.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    // 40002 writes one text into the name label of every selector (station, MI,
                    // CO, AL, AF, DI, RS and ExtIF), and 40015 does the same for the number
                    // labels. 40016 to 40018 each set a single station-tab label.
                    case 40002: this.tbStaName1.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbMIName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbCOName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbALName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbAFName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbDIName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbRSName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbExtIFName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 40015: this.tbStaNo1.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbMINo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbCONo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbALNo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbAFNo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbDINo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbRSNo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                                this.tbExtIFNo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 40016: this.tbStaNo2.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 40017: this.tbLineNo.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 40018: this.tbStaName2.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                }
            }

            // Children get the same LanguageData after this control's own texts are set. This list
            // is separate from the ones in InitConfigMode and SetSystem and includes
            // ExternalSystemSetting_SX and PatternSettings_IP, so a control gets localized text
            // only if it is named here.
            MenuCtrl.InitLanguage(lngData);                                  /* Menu */
            EquipmentRegistrationCtrl.InitLanguage(lngData);
            StationTableCtrl.InitLanguage(lngData);
            MulticastRegistrationSettingsCtrl.InitLanguage(lngData);
            SystemFunctionSettingsCtrl.InitLanguage(lngData);

            ExternalSystemSetting_SX.InitLanguage(lngData);

            NetworkSettingsCtrl_Ex.InitLanguage(lngData);
            NetworkSettingsCtrl_MI.InitLanguage(lngData);
            NetworkSettingsCtrl_RS.InitLanguage(lngData);
            NetworkSettingsCtrl_IP.InitLanguage(lngData);
            NetworkSettingsCtrl_CO.InitLanguage(lngData);
            NetworkSettingsCtrl_AL.InitLanguage(lngData);
            NetworkSettingsCtrl_AF.InitLanguage(lngData);
            NetworkSettingsCtrl_DI.InitLanguage(lngData);
            NetworkSettingsCtrl_ExtIF.InitLanguage(lngData);

            FSSettingsCtrl_Ex.InitLanguage(lngData);
            FSSettingsCtrl_MI.InitLanguage(lngData);

            SpeedDialSettingsCtrl_IP.InitLanguage(lngData);
            SpeedDialSettingsCtrl_Sta.InitLanguage(lngData);

            AudioIOSettingsCtrl_MI.InitLanguage(lngData);

            FunctionSettings1Ctrl_Ex.InitLanguage(lngData);
            FunctionSettings1Ctrl_IP.InitLanguage(lngData);
            FunctionSettings1Ctrl_MI.InitLanguage(lngData);
            FunctionSettings1Ctrl_RS.InitLanguage(lngData);
            FunctionSettings1Ctrl_AL.InitLanguage(lngData);
            FunctionSettings1Ctrl_DI.InitLanguage(lngData);

            FunctionSettings2Ctrl_Sta.InitLanguage(lngData);
            FunctionSettings2Ctrl_IP.InitLanguage(lngData);
            FunctionSettings2Ctrl_CO.InitLanguage(lngData);
            FunctionSettings2Ctrl_AL.InitLanguage(lngData);

            FunctionSettings3Ctrl.InitLanguage(lngData);
            FunctionSettings4Ctrl.InitLanguage(lngData);

            ScanMonitorSettingsCtrl_IP.InitLanguage(lngData);
            ScanMonitorSettingsCtrl_Sta.InitLanguage(lngData);
            ScanMonitorSettingsCtrl_AL.InitLanguage(lngData);
            ScanMonitorSettingsCtrl_CO.InitLanguage(lngData);

            ContactInputSettingsCtrl_MI.InitLanguage(lngData);
            ContactInputSettingsCtrl_DI.InitLanguage(lngData);

            ContactOutputSettingsCtrl_MI.InitLanguage(lngData);
            ContactOutputSettingsCtrl_DI.InitLanguage(lngData);
            ContactOutputSettingsCtrl_AF.InitLanguage(lngData);

            SubStationCommonSettingsCtrl.InitLanguage(lngData);

            PagingRegistrationCtrl.InitLanguage(lngData);

            BlockingToRegistrationCtrl.InitLanguage(lngData);

            EmergencyMessageSettingsCtrl_IP.InitLanguage(lngData);

            RMSettingsCtrl_IP.InitLanguage(lngData);

            PatternSettings_IP.InitLanguage(lngData);

        }

        /// <summary>
        /// Returns the passwd column of the first SystemInfo row whose system_name equals
        /// SystemName, converted with ToString. It returns null only when DB or SystemName is
        /// unset. Otherwise the first element is read without a count check, so a SystemInfo row
        /// for the name is expected.
        /// </summary>
        public String GetSystemPassword()
        {
            if ((DB != null) && (this.SystemName != null))
            {
                DataRow[] drSys = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
                String res = drSys.ElementAt(0)["passwd"].ToString();

                return (res);
            }
            return (null);
        }

        /* ---------------------- Duty Setting -------------------------------------*/
        #region EX Setting

        //----------------------------------------------------------------------------
        // EX設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_EX_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs when the EX tab control loads. The shared equipment list is rebuilt for this
            // tab, and the three EX sub-controls get ID -1 so none of them refers to a unit until
            // a selection is made.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_Ex.ID = -1;
            FunctionSettings1Ctrl_Ex.ID = -1;
            FSSettingsCtrl_Ex.ID = -1;

            // Fetches every equipment row of the system sorted by ex_id and filters by ex_type in
            // code, so entries appear in ex_id order. Only rows with exactly N-8000EX or N-8010EX
            // are added.
            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            if (dr.Count() != 0)
            {
                Int32 cnt = 0;
                foreach (DataRow drRow in dr)
                {
                    if ((drRow["ex_type"].ToString() == "N-8000EX") ||
                        (drRow["ex_type"].ToString() == "N-8010EX"))
                    {
                        // ex_id is unboxed straight to Int16, so the column has to hold Int16
                        // values or the cast throws.
                        m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                        cnt++;
                    }
                }
                /* 2011.09.20 EQコンボボックスの選択変更*/
                if (cnt > 0)
                {
                    // With at least one EX entry, both combos are enabled and the number combo is
                    // set to the first entry, which has the lowest ex_id. When the system has
                    // equipment but none of these types, the else branch disables them, the same
                    // as for an empty table.
                    ComboBoxExchangeNoSelection.IsEnabled = true;
                    ComboBoxExchangeNameSelection.IsEnabled = true;

                    ComboBoxExchangeNoSelection.SelectedIndex = 0;
                }
                else
                {
                    ComboBoxExchangeNoSelection.IsEnabled = false;
                    ComboBoxExchangeNameSelection.IsEnabled = false;
                }
            }
            else
            {
                ComboBoxExchangeNoSelection.IsEnabled = false;                  /* 2011.09.20 SEQ=0:IDが無い場合はコンボボックスを入力不可にする*/
                ComboBoxExchangeNameSelection.IsEnabled = false;
            }

            // Both combos bind to the same source object, so a given SelectedIndex names the same
            // entry in each. The selection handler relies on this when it copies the index from
            // the name combo to the number combo.
            ComboBoxExchangeNoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxExchangeNameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // EXセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxExchangeNameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The entry's EqNo is used as an ex_id in a second Equipment query, which reads that
            // row's id column. All EX sub-controls are keyed by that id. For example, with entries
            // for ex_id 1 and 3, picking the second entry queries ex_id = 3 and hands that row's
            // id to the sub-controls.
            ComboBoxExchangeNoSelection.SelectedIndex = ComboBoxExchangeNameSelection.SelectedIndex;

            // An index of -1 means nothing is selected, which happens while the shared list is
            // cleared or empty; nothing is updated then.
            if (ComboBoxExchangeNoSelection.SelectedIndex != (-1))
            {
                Int32 exid = m_eqSelectionBindSource.ElementAt(ComboBoxExchangeNoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + exid.ToString());
                if (dr.Count() != 0)
                {
                    Int16 id = (Int16)dr.ElementAt(0)["id"];   
                    NetworkSettingsCtrl_Ex.ID = id;
                    FunctionSettings1Ctrl_Ex.ID = id;
                    FSSettingsCtrl_Ex.ID = id;
                    // All three sub-controls get the id, but only the one on the sub-tab showing
                    // in tabEXSettings is initialized. Index 0 is network, 1 is FS and 2 is
                    // function settings 1.
                    switch (tabEXSettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_Ex.Initialization(id);	    break;
                        case 1: FSSettingsCtrl_Ex.Initialization(id);           break;
                        case 2: FunctionSettings1Ctrl_Ex.Initialization(id);	break;
                    }
                }
                else
                {
                    // Unlike the other equipment tabs, which skip a missing row without notice,
                    // the EX tab reports it in a message box.
                    MessageBox.Show("Error Mode_Configuration:ComboBoxExchangeNameSelection_SelectionChanged");
                }
            }
        }
        #endregion

        #region MI Setting

        //----------------------------------------------------------------------------
        // MI設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_MI_Loaded(object sender, RoutedEventArgs e)
        {
            // Follows the EX pattern, but the ex_type filter is part of the Select expression.
            // Every returned row qualifies, so the combos are enabled as soon as one row exists.
            // Six MI sub-controls are reset to ID -1.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_MI.ID = -1;
            FunctionSettings1Ctrl_MI.ID = -1;
            FSSettingsCtrl_MI.ID = -1;
            AudioIOSettingsCtrl_MI.ID = -1;
            ContactInputSettingsCtrl_MI.ID = -1;
            ContactOutputSettingsCtrl_MI.ID = -1;

            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_type = 'N-8000MI'", "ex_id");
            if (dr.Count() != 0)
            {
                ComboBoxMINoSelection.IsEnabled = true;
                ComboBoxMINameSelection.IsEnabled = true;
                foreach (DataRow drRow in dr)
                {
                    m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                }

                ComboBoxMINoSelection.SelectedIndex = 0;
            }
            else
            {
                ComboBoxMINoSelection.IsEnabled = false;
                ComboBoxMINameSelection.IsEnabled = false;
            }

            ComboBoxMINoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxMINameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // MIセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxMINameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the name combo's index to the number combo, then maps the entry's EqNo back
            // to the row id. Sub-tab indexes 0 to 5 select network, FS, function settings 1, audio
            // I/O, contact input and contact output in that order. A missing row leaves the IDs as
            // they were.
            ComboBoxMINoSelection.SelectedIndex = ComboBoxMINameSelection.SelectedIndex;

            if (ComboBoxMINoSelection.SelectedIndex != (-1))
            {
                Int32 miid = m_eqSelectionBindSource.ElementAt(ComboBoxMINoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + miid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_MI.ID = id;
                    FunctionSettings1Ctrl_MI.ID = id;
                    FSSettingsCtrl_MI.ID = id;
                    AudioIOSettingsCtrl_MI.ID = id;
                    ContactInputSettingsCtrl_MI.ID = id;
                    ContactOutputSettingsCtrl_MI.ID = id;            
                    switch (tabMISettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_MI.Initialization(id);      break;
                        case 1: FSSettingsCtrl_MI.Initialization(id);           break;
                        case 2: FunctionSettings1Ctrl_MI.Initialization(id);    break;
                        case 3: AudioIOSettingsCtrl_MI.Initialization(id);      break;
                        case 4: ContactInputSettingsCtrl_MI.Initialization(id); break;
                        case 5: ContactOutputSettingsCtrl_MI.Initialization(id);break;
                    }
                }
            }
        }
        #endregion

        #region RS Setting

        //----------------------------------------------------------------------------
        // RS設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_RS_Loaded(object sender, RoutedEventArgs e)
        {
            // Three RS model strings qualify (N-8000RS, N-8010RS, N-8400RS), filtered in code as
            // on the EX tab. SubStationCommonSettingsCtrl is reset together with the network and
            // function controls because it is this tab's third sub-tab.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_RS.ID = -1;
            FunctionSettings1Ctrl_RS.ID = -1;
            SubStationCommonSettingsCtrl.ID = -1;

            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            if (dr.Count() != 0)
            {
                Int32 cnt = 0;
                foreach (DataRow drRow in dr)
                {
                    if ((drRow["ex_type"].ToString() == "N-8000RS") || 
                        (drRow["ex_type"].ToString() == "N-8010RS") ||
                        (drRow["ex_type"].ToString() == "N-8400RS"))
                    {
                        m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                        cnt++;
                    }
                }
                if (cnt > 0)
                {
                    ComboBoxRSNoSelection.IsEnabled = true;
                    ComboBoxRSNameSelection.IsEnabled = true;

                    ComboBoxRSNoSelection.SelectedIndex = 0;
                }
                else
                {
                    ComboBoxRSNoSelection.IsEnabled = false;
                    ComboBoxRSNameSelection.IsEnabled = false;
                }
            }
            else
            {
                ComboBoxRSNoSelection.IsEnabled = false;
                ComboBoxRSNameSelection.IsEnabled = false;
            }

            ComboBoxRSNoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxRSNameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // RSセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxRSNameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Sub-tab 2 initializes SubStationCommonSettingsCtrl. As on the other tabs, all three
            // controls get the id even though only the visible one is initialized.
            ComboBoxRSNoSelection.SelectedIndex = ComboBoxRSNameSelection.SelectedIndex;

            if (ComboBoxRSNoSelection.SelectedIndex != (-1))
            {
                Int32 rsid = m_eqSelectionBindSource.ElementAt(ComboBoxRSNoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + rsid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_RS.ID = id;
                    FunctionSettings1Ctrl_RS.ID = id;
                    SubStationCommonSettingsCtrl.ID = id;
                    switch (tabRSSettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_RS.Initialization(id); break;
                        case 1: FunctionSettings1Ctrl_RS.Initialization(id); break;
                        case 2: SubStationCommonSettingsCtrl.Initialization(id); break;
                    }
                }
            }
        }
        #endregion

        #region IP Station Setting

        //----------------------------------------------------------------------------
        // IPステーション子局IP設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_IPStation_Loaded(object sender, RoutedEventArgs e)
        {
            // Besides ID, the line-based IP controls (function settings 2, speed dial and scan
            // monitor) also get Line -1, so they hold no unit or line until a selection is made.
            // Eight ex_type values are accepted, compared exactly, including letter case and the
            // slash in N-8510/5MS.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_IP.ID = -1;
            FunctionSettings1Ctrl_IP.ID = -1;
            FunctionSettings2Ctrl_IP.ID = -1;
            FunctionSettings2Ctrl_IP.Line = -1;
            SpeedDialSettingsCtrl_IP.ID = -1;
            SpeedDialSettingsCtrl_IP.Line = -1;
            ScanMonitorSettingsCtrl_IP.ID = -1;
            ScanMonitorSettingsCtrl_IP.Line = -1;
            EmergencyMessageSettingsCtrl_IP.ID = -1;
            RMSettingsCtrl_IP.ID = -1;
            PatternSettings_IP.ID = -1;
            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            if (dr.Count() != 0)
            {
                Int32 cnt = 0;
                foreach (DataRow drRow in dr)
                {
                    if ((drRow["ex_type"].ToString() == "N-8500MS") ||
                        (drRow["ex_type"].ToString() == "N-8510/5MS") ||
                        (drRow["ex_type"].ToString() == "N-8540DS") ||
                        (drRow["ex_type"].ToString() == "N-8600MS") ||
                        (drRow["ex_type"].ToString() == "N-8610MS") ||
                        (drRow["ex_type"].ToString() == "N-8616MS") ||
                        (drRow["ex_type"].ToString() == "N-8610RM") ||
                        (drRow["ex_type"].ToString() == "N-8640DS"))
                    {
                        m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                        cnt++;
                    }
                }
                if (cnt > 0)
                {
                    ComboBoxIPStationNoSelection.IsEnabled = true;
                    ComboBoxIPStationNameSelection.IsEnabled = true;

                    ComboBoxIPStationNoSelection.SelectedIndex = 0;
                }
                else
                {
                    ComboBoxIPStationNoSelection.IsEnabled = false;
                    ComboBoxIPStationNameSelection.IsEnabled = false;
                }
            }
            else
            {
                ComboBoxIPStationNoSelection.IsEnabled = false;
                ComboBoxIPStationNameSelection.IsEnabled = false;
            }

            ComboBoxIPStationNoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxIPStationNameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // IPステーション子局IPセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxIPStationNameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxIPStationNoSelection.SelectedIndex = ComboBoxIPStationNameSelection.SelectedIndex;

            if (ComboBoxIPStationNoSelection.SelectedIndex != (-1))
            {
                Int32 exid = m_eqSelectionBindSource.ElementAt(ComboBoxIPStationNoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + exid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_IP.ID = id;
                    FunctionSettings1Ctrl_IP.ID = id;
                    FunctionSettings2Ctrl_IP.ID = id;
                    FunctionSettings2Ctrl_IP.Line = 1;
                    SpeedDialSettingsCtrl_IP.ID = id;
                    SpeedDialSettingsCtrl_IP.Line = 1;
                    ScanMonitorSettingsCtrl_IP.ID = id;
                    ScanMonitorSettingsCtrl_IP.Line = 1;
                    EmergencyMessageSettingsCtrl_IP.ID = id;
                    RMSettingsCtrl_IP.ID = id;
                    PatternSettings_IP.ID = id;
                    // Sub-tab indexes run from 0 (network) to 7 (pattern settings). Any other
                    // index initializes nothing, although the IDs have already been set.
                    switch (tabIPSettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_IP.Initialization(id); break;
                        case 1: FunctionSettings1Ctrl_IP.Initialization(id); break;
                        case 2: FunctionSettings2Ctrl_IP.Initialization(id, 1); break;
                        case 3: SpeedDialSettingsCtrl_IP.Initialization(id, 1); break;
                        case 4: ScanMonitorSettingsCtrl_IP.Initialization(id, 1); break;
                        case 5: EmergencyMessageSettingsCtrl_IP.Initialization(id); break;
                        case 6: RMSettingsCtrl_IP.Initialization(id); break;
                        /* Add start for 7030-0090 */
                        case 7: PatternSettings_IP.Initialization(id); break;
                        /* Add end for 7030-0090 */
                    }
                }
            }
        }
        #endregion

        #region Station Setting

        //----------------------------------------------------------------------------
        // IPステーション設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_Station_Loaded(object sender, RoutedEventArgs e)
        {
            // Loads two lists at once: exchanges from Equipment (N-8000EX, N-8010EX and N-8400RS
            // types) and stations from Station. Both bind sources are cleared, the line combo
            // stays disabled until InitExchangeLineNoComboBox enables it, and the three station
            // sub-controls get ID and Line -1.
            m_eqSelectionBindSource.ClearData();
            m_staSelectionBindSource.ClearData();
		
            FunctionSettings2Ctrl_Sta.ID = -1;
            FunctionSettings2Ctrl_Sta.Line = -1;
            SpeedDialSettingsCtrl_Sta.ID = -1;
            SpeedDialSettingsCtrl_Sta.Line = -1;
            ScanMonitorSettingsCtrl_Sta.ID = -1;
            ScanMonitorSettingsCtrl_Sta.Line = -1;
            ComboBoxExchangeLineNoForStationSelection.IsEnabled = false;
            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            if (dr.Count() != 0)
            {
                Boolean isfirst = false;
                Int32 cnt = 0;
                foreach (DataRow drRow in dr)
                {
                    if ((drRow["ex_type"].ToString() == "N-8000EX") ||
                        (drRow["ex_type"].ToString() == "N-8010EX") ||
                        (drRow["ex_type"].ToString() == "N-8400RS"))
                    {
                        if (isfirst == false) InitExchangeLineNoComboBox((Int16)drRow["ex_id"], 0);
                        isfirst = true;
                        m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                        cnt++;
                    }
                }

                //-----コンボボックス使用可に----
                if (cnt > 0)
                {
                    ComboBoxExchangeNoForStationSelection.IsEnabled = true;
                    ComboBoxExchangeNameForStationSelection.IsEnabled = true;

                    ComboBoxExchangeNoForStationSelection.SelectedIndex = 0;
                }
                else
                {
                    ComboBoxExchangeNoForStationSelection.IsEnabled = false;
                    ComboBoxExchangeNameForStationSelection.IsEnabled = false;
                }
            }
            else
            {
                ComboBoxExchangeNoForStationSelection.IsEnabled = false;
                ComboBoxExchangeNameForStationSelection.IsEnabled = false;
            }

            // Stations are read in sta_no order. The first SystemInfo row supplies sta_no_digits
            // for every entry, so that row has to exist whenever a station passes the filters
            // below.
            DataRow[] drStation = DB.Station.Select("system_name = '" + SystemName + "'", "sta_no");
            if (drStation.Count() != 0)
            {
                Int32 cnt = 0;
                N8000.CommonFunctions cf = new N8000.CommonFunctions();
                DataRow[] drSys = DB.SystemInfo.Select("system_name = '" + SystemName + "'");
                foreach (DataRow drRow in drStation)
                {
                    // Rows with sta_no -1 are skipped; after that, only the eight listed station
                    // types are considered.
                    if ((Int32)drRow["sta_no"] != -1)
                    {
                        if ((drRow["sta_type"].ToString() == "N-8000MS") ||
                            (drRow["sta_type"].ToString() == "N-8010MS") ||
                            (drRow["sta_type"].ToString() == "N-8011MS") ||
                            (drRow["sta_type"].ToString() == "N-8020MS") ||
                            (drRow["sta_type"].ToString() == "N-8031MS") ||
                            (drRow["sta_type"].ToString() == "N-8033MS") ||
                            (drRow["sta_type"].ToString() == "N-8050DS") ||
                            (drRow["sta_type"].ToString() == "N-8410MS"))        /* 2011.09.20 追加*/ 
                        {
                            // Reuses dr to fetch the owning equipment row by the station's id. The
                            // station is kept only if that row's ex_type is one of the three
                            // exchange types. The first element is read without a count check, so
                            // an Equipment row with that id is expected.
                            dr = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + drRow["id"].ToString());
                            if ((dr.ElementAt(0)["ex_type"].ToString() == "N-8000EX") ||
                                (dr.ElementAt(0)["ex_type"].ToString() == "N-8010EX" ||
                                (dr.ElementAt(0)["ex_type"].ToString() == "N-8400RS")))
                            {
                                // CommonFunctions converts the station's equipment id into a
                                // number. Only a result greater than 0 adds the station. The
                                // result is passed to AddData together with the id, line_no,
                                // sta_no, name and digit count.
                                Int32 exno = cf.IDtoEquipmentNoConverter((Int16)drRow["id"], DB.Equipment, SystemName);

                                if (exno > 0)
                                {
                                    // line_no is unboxed as Byte, sta_no as Int32 and
                                    // sta_no_digits as Byte, so the columns have to hold exactly
                                    // those types.
                                    m_staSelectionBindSource.AddData((Int16)drRow["id"],
                                                                    exno,
                                                                    (Byte)drRow["line_no"],
                                                                    (Int32)drRow["sta_no"],
                                                                    drRow["sta_name"].ToString(),
                                                                    (Byte)drSys.ElementAt(0)["sta_no_digits"]);     /* 2011.03.18 局番桁数を追加 */
                                    cnt++;
                                }
                            }
                        }
                    }
                }
                // The station combos are enabled and set to the first entry, the lowest qualifying
                // sta_no, only when at least one station was added.
                if (cnt > 0)
                {
                    ComboBoxStationNoSelection.IsEnabled = true;
                    ComboBoxStationNameSelection.IsEnabled = true;

                    ComboBoxStationNoSelection.SelectedIndex = 0;
                }
                else
                {
                    ComboBoxStationNoSelection.IsEnabled = false;
                    ComboBoxStationNameSelection.IsEnabled = false;
                }
            }
            else
            {
                ComboBoxStationNoSelection.IsEnabled = false;
                ComboBoxStationNameSelection.IsEnabled = false;
            }

            // Exchange combos and station combos bind to different sources, so their indexes are
            // independent. The handlers below translate between them by matching numbers, not
            // indexes.
            ComboBoxExchangeNoForStationSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxExchangeNameForStationSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxStationNoSelection.DataContext = m_staSelectionBindSource;
            ComboBoxStationNameSelection.DataContext = m_staSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // IPステーション設定IPステーション設定画面ラインNoレクション
        //----------------------------------------------------------------------------
        private void ComboBoxExchangeNameForStationSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxExchangeNoForStationSelection.SelectedIndex = ComboBoxExchangeNameForStationSelection.SelectedIndex;
            if (ComboBoxExchangeNoForStationSelection.SelectedIndex != (-1) && 
                m_eqSelectionBindSource.Count() > ComboBoxExchangeNoForStationSelection.SelectedIndex)
            {
                N8000.CommonFunctions cf = new N8000.CommonFunctions();
                EquipmentSelectionBindData bindData = m_eqSelectionBindSource.ElementAt(ComboBoxExchangeNoForStationSelection.SelectedIndex);
                Int32 eqno = bindData.EqNo;
                Int16 id = cf.EquipmentNotoIDConverter((Int16)eqno, DB.Equipment, SystemName);       /* 2011/10/25 SEQ=0:セレクタEXNo.の変換ミスを修正 eqnoからidに変換する*/
                if (id > (-1))
                {
                    InitExchangeLineNoComboBox(id, 0);                             /* 回線NOはデフォルトが0 2011/10/25 SEQ=0 */
                }
            }
        }

        //----------------------------------------------------------------------------
        // IPステーション設定局セレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxStationNameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking a station moves the exchange combo to that station's exchange and rebuilds
            // the line combo with the station's line selected. The exchange index is found by
            // walking m_eqSelectionBindSource until EqNo equals ExNoForSta. For example, with
            // exchanges numbered 1, 2 and 4 and a station on exchange 4, exindex reaches 2.
            ComboBoxStationNoSelection.SelectedIndex = ComboBoxStationNameSelection.SelectedIndex;
            StationSelectionBindData stationBindData = (StationSelectionBindData)ComboBoxStationNoSelection.SelectedItem;

            if (stationBindData != null)
            {
                Int32 exindex = 0;
                foreach (EquipmentSelectionBindData eqData in m_eqSelectionBindSource)
                {
                    if (eqData.EqNo == stationBindData.ExNoForSta)
                    {
                        ComboBoxExchangeNoForStationSelection.SelectedIndex = exindex;
                        InitExchangeLineNoComboBox(stationBindData.ExID, stationBindData.ExLineNoForSta);
                        FunctionSettings2Ctrl_Sta.ID = stationBindData.ExID;
                        FunctionSettings2Ctrl_Sta.Line = stationBindData.ExLineNoForSta;
                        SpeedDialSettingsCtrl_Sta.ID = stationBindData.ExID;
                        SpeedDialSettingsCtrl_Sta.Line = stationBindData.ExLineNoForSta;
                        ScanMonitorSettingsCtrl_Sta.ID = stationBindData.ExID;
                        ScanMonitorSettingsCtrl_Sta.Line = stationBindData.ExLineNoForSta;
                        // The three station sub-controls get the station's ExID and line, but only
                        // the one on the visible sub-tab is initialized: 0 is function settings 2,
                        // 1 is speed dial and 2 is scan monitor. The break stops at the first
                        // matching exchange; if none matches, nothing changes.
                        switch (tabStaSettings.SelectedIndex)
                        {
                            case 0: FunctionSettings2Ctrl_Sta.Initialization(stationBindData.ExID, stationBindData.ExLineNoForSta); break;
                            case 1: SpeedDialSettingsCtrl_Sta.Initialization(stationBindData.ExID, stationBindData.ExLineNoForSta); break;
                            case 2: ScanMonitorSettingsCtrl_Sta.Initialization(stationBindData.ExID, stationBindData.ExLineNoForSta); break;
                        }
                        break;
                    }
                    exindex++;
                }
            }
        }

        //----------------------------------------------------------------------------
        // IPステーション設定IPステーション設定画面ラインNoレクション
        //----------------------------------------------------------------------------
        private void ComboBoxExchangeLineNoForStationSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Turns a line choice into a station choice. For the first added item that has Station
            // rows with its ExID and ExLineNo, only the first row's sta_no is used. The station
            // list is searched for that number and the station combo moves to its index. The
            // method returns after that first row whether or not a match is found.
            if (m_lineNoSelectionBindSource != null)
            {
                foreach (Object obj in e.AddedItems)
                {
                    LineNoSelectionBindData binddata = (LineNoSelectionBindData)obj;
                    DataRow[] dr = DB.Station.Select("system_name = '" + SystemName + "' and id = " + binddata.ExID.ToString() + " and line_no = " + binddata.ExLineNo.ToString());
                    if (dr.Count() != 0)
                    {
                        foreach(DataRow drRow in dr)
                        {
                            Int32 staNo = (Int32)drRow["sta_no"];
                            Int32 index = 0;
                            foreach(StationSelectionBindData staData in m_staSelectionBindSource)
                            {
                                // For instance, if the line's first row has sta_no 12 and the
                                // station list holds 10, 11 and 12 in that order, index 2 is
                                // selected.
                                if(staNo == staData.GetStaNo())
                                {
                                    ComboBoxStationNoSelection.SelectedIndex = index;
                                    return;
                                }
                                ++index;
                            }
                            return;
                        }
                    }
                }
            }
        }

        //----------------------------------------------------------------------------
        // ラインコンボボックスの初期化
        //----------------------------------------------------------------------------
        private void InitExchangeLineNoComboBox(Int32 id, Int32 selection)
        {
            // Rebuilds the line list for one equipment id and selects the entry whose line_no
            // equals selection. Rows with sta_no -1, with sta_type NONE in any letter case, or
            // with a sta_type containing RS are left out. cnt starts at -1 and becomes each added
            // entry's index, so slindex ends as the index of the last entry that matches
            // selection, or 0 when none matches.
            m_lineNoSelectionBindSource.ClearData();
            ComboBoxExchangeLineNoForStationSelection.IsEnabled = false;
			
            Int32 slindex = 0;
            DataRow[] dr = DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString(), "line_no");
            if (dr.Count() != 0)
            {
                Int32 cnt = -1;
                foreach (DataRow drRow in dr)
                {
                    if ((Int32)drRow["sta_no"] != -1)
                    {
                        if (drRow["sta_type"].ToString().ToUpper() != "NONE")
                        {
                            if (drRow["sta_type"].ToString().Contains("RS") == false)
                            {
                                cnt++;
                            	m_lineNoSelectionBindSource.AddData((Int16)drRow["id"], (Byte)drRow["line_no"]);
                                if ((Byte)drRow["line_no"] == selection) slindex = cnt;
                            }
                        }
                    }
                }
                // If cnt is still -1, no row passed the filters. The combo then stays disabled and
                // slindex becomes -1, so nothing is selected; the same happens when the query
                // returns no rows at all.
                if (cnt != -1)
                {
                    ComboBoxExchangeLineNoForStationSelection.IsEnabled = true;
                }
                else
                {
	                slindex = -1;
                    ComboBoxExchangeLineNoForStationSelection.IsEnabled = false;
                }
            }
            else
            {
                slindex = -1;
                ComboBoxExchangeLineNoForStationSelection.IsEnabled = false;
            }

            // SelectedIndex is set last, after the list and DataContext are in place. Changing it
            // raises the combo's SelectionChanged event when the value differs from the current
            // one.
            ComboBoxExchangeLineNoForStationSelection.DataContext = m_lineNoSelectionBindSource;
            ComboBoxExchangeLineNoForStationSelection.SelectedIndex = slindex;
        }
        
        private void SelectStation()
        {
        }
        
        #endregion

        #region CO Setting

        //----------------------------------------------------------------------------
        // CO設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_CO_Loaded(object sender, RoutedEventArgs e)
        {
            // CO tab, with the 'N-8000CO' filter in the query. FunctionSettings3Ctrl has only an
            // ID, while function settings 2 and scan monitor also have a Line, reset to -1 here
            // and set to 1 on selection.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_CO.ID = -1;
            FunctionSettings2Ctrl_CO.ID = -1;
            FunctionSettings2Ctrl_CO.Line = -1;
            FunctionSettings3Ctrl.ID = -1;
            ScanMonitorSettingsCtrl_CO.ID = -1;
            ScanMonitorSettingsCtrl_CO.Line = -1;
            DataRow[] dr;

            dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_type = 'N-8000CO'", "ex_id");
            if (dr.Count() != 0)
            {
                ComboBoxCONoSelection.IsEnabled = true;
                ComboBoxCONameSelection.IsEnabled = true;
                foreach (DataRow drRow in dr)
                {
                    m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                }

                ComboBoxCONoSelection.SelectedIndex = 0;
            }
            else
            {
                ComboBoxCONoSelection.IsEnabled = false;
                ComboBoxCONameSelection.IsEnabled = false;
            }

            ComboBoxCONoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxCONameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // COセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxCONameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxCONoSelection.SelectedIndex = ComboBoxCONameSelection.SelectedIndex;

            if (ComboBoxCONoSelection.SelectedIndex != (-1))
            {
                Int32 coid = m_eqSelectionBindSource.ElementAt(ComboBoxCONoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + coid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_CO.ID = id;
                    FunctionSettings2Ctrl_CO.ID = id;
                    FunctionSettings2Ctrl_CO.Line = 1;
                    FunctionSettings3Ctrl.ID = id;
                    ScanMonitorSettingsCtrl_CO.ID = id;
                    ScanMonitorSettingsCtrl_CO.Line = 1;
                    switch (tabCOSettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_CO.Initialization(id); break;
                        case 1: FunctionSettings2Ctrl_CO.Initialization(id, 1); break;
                        case 2: FunctionSettings3Ctrl.Initialization(id); break;
                        case 3: ScanMonitorSettingsCtrl_CO.Initialization(id, 1); break;
                    }
                }
            }
        }
        #endregion

        #region AL Setting

        //----------------------------------------------------------------------------
        // AL設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_AL_Loaded(object sender, RoutedEventArgs e)
        {
            // AL tab, with 'N-8000AL' in the query. It uses function settings 1 as well as
            // function settings 2 and scan monitor; only the last two have a Line.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_AL.ID = -1;
            FunctionSettings1Ctrl_AL.ID = -1;
            FunctionSettings2Ctrl_AL.ID = -1;
            FunctionSettings2Ctrl_AL.Line = -1;
            ScanMonitorSettingsCtrl_AL.ID = -1;
            ScanMonitorSettingsCtrl_AL.Line = -1;
            DataRow[] dr;

            dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_type = 'N-8000AL'", "ex_id");
            if (dr.Count() != 0)
            {
                ComboBoxALNoSelection.IsEnabled = true;
                ComboBoxALNameSelection.IsEnabled = true;
                foreach (DataRow drRow in dr)
                {
                    m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                }

                ComboBoxALNoSelection.SelectedIndex = 0;
            }
            else
            {
                ComboBoxALNoSelection.IsEnabled = false;
                ComboBoxALNameSelection.IsEnabled = false;
            }

            ComboBoxALNoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxALNameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // ALセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxALNameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxALNoSelection.SelectedIndex = ComboBoxALNameSelection.SelectedIndex;

            if (ComboBoxALNoSelection.SelectedIndex != (-1))
            {
                Int32 alid = m_eqSelectionBindSource.ElementAt(ComboBoxALNoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + alid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_AL.ID = id;
                    FunctionSettings1Ctrl_AL.ID = id;
                    FunctionSettings2Ctrl_AL.ID = id;
                    FunctionSettings2Ctrl_AL.Line = 1;
                    ScanMonitorSettingsCtrl_AL.ID = id;
                    ScanMonitorSettingsCtrl_AL.Line = 1;
                    switch (tabALSettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_AL.Initialization(id); break;
                        case 1: FunctionSettings1Ctrl_AL.Initialization(id); break;
                        case 2: FunctionSettings2Ctrl_AL.Initialization(id, 1); break;
                        case 3: ScanMonitorSettingsCtrl_AL.Initialization(id, 1); break;
                    }
                }
            }
        }
        #endregion

        #region AF Setting

        //----------------------------------------------------------------------------
        // AF設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_AF_Loaded(object sender, RoutedEventArgs e)
        {
            // AF tab, filtered on 'N-8000AF'. Its three sub-controls are network,
            // FunctionSettings4Ctrl and contact output, and none of them has a Line.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_AF.ID = -1;
            FunctionSettings4Ctrl.ID = -1;
            ContactOutputSettingsCtrl_AF.ID = -1;
            DataRow[] dr;

            dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_type = 'N-8000AF'", "ex_id");
            if (dr.Count() != 0)
            {
                ComboBoxAFNoSelection.IsEnabled = true;
                ComboBoxAFNameSelection.IsEnabled = true;
                foreach (DataRow drRow in dr)
                {
                    m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                }

                ComboBoxAFNoSelection.SelectedIndex = 0;
            }
            else
            {
                ComboBoxAFNoSelection.IsEnabled = false;
                ComboBoxAFNameSelection.IsEnabled = false;
            }

            ComboBoxAFNoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxAFNameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // AFセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxAFNameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Sub-tabs 0 to 2 initialize network, FunctionSettings4Ctrl and contact output
            // respectively.
            ComboBoxAFNoSelection.SelectedIndex = ComboBoxAFNameSelection.SelectedIndex;

            if (ComboBoxAFNoSelection.SelectedIndex != (-1))
            {
                Int32 afid = m_eqSelectionBindSource.ElementAt(ComboBoxAFNoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + afid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_AF.ID = id;
                    FunctionSettings4Ctrl.ID = id;
                    ContactOutputSettingsCtrl_AF.ID = id;
                    switch (tabAFSettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_AF.Initialization(id); break;
                        case 1: FunctionSettings4Ctrl.Initialization(id); break;
                        case 2: ContactOutputSettingsCtrl_AF.Initialization(id); break;
                    }
                }
            }
        }
        #endregion

        #region DI Setting

        //----------------------------------------------------------------------------
        // DI設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_DI_Loaded(object sender, RoutedEventArgs e)
        {
            // DI tab, filtered on 'N-8000DI', with four sub-controls: network, function settings
            // 1, contact input and contact output.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_DI.ID = -1;
            FunctionSettings1Ctrl_DI.ID = -1;
            ContactInputSettingsCtrl_DI.ID = -1;
            ContactOutputSettingsCtrl_DI.ID = -1;
            DataRow[] dr;

            dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_type = 'N-8000DI'", "ex_id");
            if (dr.Count() != 0)
            {
                ComboBoxDINoSelection.IsEnabled = true;
                ComboBoxDINameSelection.IsEnabled = true;
                foreach (DataRow drRow in dr)
                {
                    m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                }

                ComboBoxDINoSelection.SelectedIndex = 0;
            }
            else
            {
                ComboBoxDINoSelection.IsEnabled = false;
                ComboBoxDINameSelection.IsEnabled = false;
            }

            ComboBoxDINoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxDINameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // DIセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxDINameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Sub-tabs 0 to 3 initialize network, function settings 1, contact input and contact
            // output in that order.
            ComboBoxDINoSelection.SelectedIndex = ComboBoxDINameSelection.SelectedIndex;

            if (ComboBoxDINoSelection.SelectedIndex != (-1))
            {
                Int32 diid = m_eqSelectionBindSource.ElementAt(ComboBoxDINoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + diid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_DI.ID = id;
                    FunctionSettings1Ctrl_DI.ID = id;
                    ContactInputSettingsCtrl_DI.ID = id;
                    ContactOutputSettingsCtrl_DI.ID = id;
                    switch (tabDISettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_DI.Initialization(id); break;
                        case 1: FunctionSettings1Ctrl_DI.Initialization(id); break;
                        case 2: ContactInputSettingsCtrl_DI.Initialization(id); break;
                        case 3: ContactOutputSettingsCtrl_DI.Initialization(id); break;
                    }
                }
            }
        }
        #endregion

        #region ExtIF Setting

        //----------------------------------------------------------------------------
        // 外部接続設定画面タブコントロールロード
        //----------------------------------------------------------------------------
        private void TabControl_ExtIF_Loaded(object sender, RoutedEventArgs e)
        {
            // The ExtIF tab lists 'SX-200IP' equipment only and has a single sub-control. Only the
            // network settings control is reset here and later given an ID.
            m_eqSelectionBindSource.ClearData();
            NetworkSettingsCtrl_ExtIF.ID = -1;
            DataRow[] dr;
            dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_type = 'SX-200IP'", "ex_id");
            if (dr.Count() != 0)
            {
                ComboBoxExtIFNoSelection.IsEnabled = true;
                ComboBoxExtIFNameSelection.IsEnabled = true;
                foreach (DataRow drRow in dr)
                {
                    m_eqSelectionBindSource.AddData((Int16)drRow["ex_id"], drRow["ex_name"].ToString());
                }
                ComboBoxExtIFNoSelection.SelectedIndex = 0;
            }
            else
            {
                ComboBoxExtIFNoSelection.IsEnabled = false;
                ComboBoxExtIFNameSelection.IsEnabled = false;
            }
            ComboBoxExtIFNoSelection.DataContext = m_eqSelectionBindSource;
            ComboBoxExtIFNameSelection.DataContext = m_eqSelectionBindSource;
        }

        //----------------------------------------------------------------------------
        // ExtIFセレクションチェンジ
        //----------------------------------------------------------------------------
        private void ComboBoxExtIFNameSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The switch has only sub-tab 0. With any other sub-tab index selected, the ID is set
            // but nothing is initialized.
            ComboBoxExtIFNoSelection.SelectedIndex = ComboBoxExtIFNameSelection.SelectedIndex;
            if (ComboBoxExtIFNoSelection.SelectedIndex != (-1))
            {
                Int32 diid = m_eqSelectionBindSource.ElementAt(ComboBoxExtIFNoSelection.SelectedIndex).EqNo;
                DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + diid.ToString());
                if (dr.Count() != 0)
                {
                    DataRow drRow = dr.ElementAt(0);
                    Int16 id = (Int16)drRow["id"];
                    NetworkSettingsCtrl_ExtIF.ID = id;
                    switch (tabExtIFSettings.SelectedIndex)
                    {
                        case 0: NetworkSettingsCtrl_ExtIF.Initialization(id); break;
                    }
                }
            }
        }
        #endregion
        /* ---------------------------------------------------------------------------*/

        private void OnReceiveMenuEvent(Object obj1, Object obj2)
        {
            // Passes a menu event from MenuCtrl on unchanged. With no subscriber attached, the
            // event is dropped instead of invoked.
            if (m_dlgSendEvent != null)
            {
                m_dlgSendEvent(obj1, obj2);
            }
        }
    }
}
