using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
    /// <summary>
    /// SXInfoItem.xaml の相互作用ロジック
    /// </summary>
    /// <remarks>
    /// One SX system (1 to 8) of SXInfoPanel. "Open" reads the system's settings file with
    /// SX2000SettingAnalyzer into a new SXInterface (system data, D-922 slots, zone and control
    /// patterns, and the control inputs set to G/B cast or BGM); "Reset" gives the system an empty
    /// one. Each SX-200IP unit the system may use is listed with member, D-922 slot and manager;
    /// every change goes to the panel through INotifyUpdate.Update, which registers the units.
    /// </remarks>
    public partial class SXInfoItem : UserControl
    {
        private SortedList<int, SXInterface> m_sxInfo;
        private INotifyUpdate m_notify;

        public SXInfoItem()
        {
            InitializeComponent();
        }

        /// <summary>ダイアログの基準とするWindow</summary>
        public Window Owner { get; set; }

        /// <summary>システムID(1～8)</summary>
        public int SystemID { get; set; }

        /// <summary>
        /// 言語切り替え
        /// </summary>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData == null) return;

            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case (int)N8000.TagID.IPAddress:
                        tbIPAddressCaption.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)N8000.TagID.SubnetMask:
                        tbSubnetMaskCaption.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40013:
                        tbPortCaption.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        /// <summary>
        /// Shows system systemId of sxInfo and the SX-200IP units the manager offers it. The N-8600MS
        /// list is part of the panel's call and is not read here.
        /// </summary>
        public void Initialization(SortedList<int, SXInterface> sxInfo, ISX200IPManager iSx200IpManager,
            SortedList<int, N8600MS> n8600MSInfo, int systemId, INotifyUpdate notify)
        {
            m_sxInfo = sxInfo;
            m_notify = notify;
            SystemID = systemId;
            grpSystem.Header = "SX " + systemId.ToString();
            panelSX200IP.Children.Clear();

            if (sxInfo == null || !sxInfo.ContainsKey(systemId))
            {
                this.IsEnabled = false;
                return;
            }
            this.IsEnabled = true;

            SXInterface sx = sxInfo[systemId];
            sx.SetSX200IP(iSx200IpManager, systemId);

            chkEnable.IsChecked = sx.IsEnabled;
            tbFilePath.Text = sx.FilePath;
            tbSystemName.Text = sx.SystemName;
            tbIPAddress.Text = sx.IPAddress;
            tbSubnetMask.Text = sx.SubnetMask;
            tbPort.Text = sx.PortString;

            // One row per unit: member check box, D-922 slot, manager radio button.
            foreach (SX200IP sx200IP in sx.GetAvailable())
            {
                StackPanel row = new StackPanel();
                row.Orientation = Orientation.Horizontal;

                CheckBox member = new CheckBox();
                member.Margin = new Thickness(4);
                member.MinWidth = 80;
                member.Content = "No. " + sx200IP.EquipmentNumber.ToString();
                member.Tag = sx200IP;
                member.IsChecked = sx.GetMember().Contains(sx200IP);
                member.Click += new RoutedEventHandler(SX200IP_Changed);
                row.Children.Add(member);

                ComboBox slot = new ComboBox();
                slot.Margin = new Thickness(4);
                slot.Width = 100;
                foreach (D922 d922 in sx.D922Info)
                {
                    slot.Items.Add("AI" + d922.NumOfAI.ToString() + " - " + d922.NumOfSlot.ToString());
                }
                slot.SelectedIndex = sx.D922Info.IndexOf(sx200IP.SlotInfo);
                slot.SelectionChanged += new SelectionChangedEventHandler(SX200IP_Changed);
                row.Children.Add(slot);

                RadioButton manager = new RadioButton();
                manager.Margin = new Thickness(4);
                manager.VerticalAlignment = VerticalAlignment.Center;
                manager.GroupName = "Manager" + systemId.ToString();
                manager.Content = "Manager";
                manager.IsChecked = (sx.GetManager() == sx200IP);
                manager.Click += new RoutedEventHandler(SX200IP_Changed);
                row.Children.Add(manager);

                panelSX200IP.Children.Add(row);
            }
        }

        private void chkEnable_Click(object sender, RoutedEventArgs e)
        {
            m_sxInfo[SystemID].IsEnabled = (chkEnable.IsChecked == true);
        }

        /// <summary>
        /// Reads an SX settings file into a new SXInterface for this system.
        /// </summary>
        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlgOpen = new Microsoft.Win32.OpenFileDialog();
            if (dlgOpen.ShowDialog(Owner) != true) return;

            SX2000SettingAnalyzer analyzer = new SX2000SettingAnalyzer(File.ReadAllBytes(dlgOpen.FileName));
            SXInterface sx = new SXInterface();
            sx.SetSXSystemInfo(dlgOpen.FileName, analyzer.SystemName, analyzer.IPAddress, analyzer.SubnetMask, analyzer.Port);
            sx.IsEnabled = true;

            foreach (int unit in analyzer.IsD922.Keys)
            {
                foreach (int slot in analyzer.IsD922[unit].Keys)
                {
                    if (analyzer.IsD922[unit][slot]) sx.D922Info.Add(new D922(unit, slot));
                }
            }
            foreach (SXZonePattern pattern in analyzer.ZonePattern)
            {
                pattern.SetSystemId(SystemID);
                if (!sx.SXZonePattern.ContainsKey(pattern.PatternId)) sx.SXZonePattern.Add(pattern.PatternId, pattern);
            }
            foreach (CtrlPatternManager pattern in analyzer.CtrlPattern)
            {
                pattern.SystemID = SystemID;
                if (!sx.CtrlOutPatterns.ContainsKey(pattern.PatternID)) sx.CtrlOutPatterns.Add(pattern.PatternID, pattern);
            }
            AddCInput(sx, MODEL.SM, 1, analyzer.SMCInInfo);
            foreach (int unit in analyzer.AICInInfo.Keys) AddCInput(sx, MODEL.AI, unit, analyzer.AICInInfo[unit]);
            foreach (int unit in analyzer.AOCInInfo.Keys) AddCInput(sx, MODEL.AO, unit, analyzer.AOCInInfo[unit]);
            foreach (int unit in analyzer.CICInInfo.Keys) AddCInput(sx, MODEL.CICO, unit, analyzer.CICInInfo[unit]);

            m_sxInfo[SystemID] = sx;
            m_notify.Update(this, sx);
        }

        /// <summary>
        /// 入力を種別(G/B cast, BGM)ごとに振り分ける
        /// </summary>
        private void AddCInput(SXInterface sx, MODEL model, int unit, SortedList<int, CInputInfo> inputs)
        {
            foreach (int ch in inputs.Keys)
            {
                if (inputs[ch].Mode == CIN_MODE.GBCAST) sx.CInGBCast.Add(new CtrlFunction(model, unit, ch, inputs[ch].Name));
                else if (inputs[ch].Mode == CIN_MODE.BGM) sx.CInBGM.Add(new CtrlFunction(model, unit, ch, inputs[ch].Name));
            }
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            m_notify.Update(this, null);
        }

        /// <summary>
        /// Takes the members, their slots and the manager from the rows and hands the result to the
        /// panel. A unit that is not a member has no slot: the slot chosen in its row is kept there
        /// until its member box is checked (the panel registers a member only with a slot).
        /// </summary>
        private void SX200IP_Changed(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox && ((CheckBox)((StackPanel)((ComboBox)sender).Parent).Children[0]).IsChecked != true) return;

            SXInterface sx = m_sxInfo[SystemID];
            List<SX200IP> members = new List<SX200IP>();
            SX200IP manager = null;

            foreach (StackPanel row in panelSX200IP.Children)
            {
                CheckBox member = (CheckBox)row.Children[0];
                ComboBox slot = (ComboBox)row.Children[1];
                RadioButton managerButton = (RadioButton)row.Children[2];
                SX200IP sx200IP = (SX200IP)member.Tag;

                if (member.IsChecked == true)
                {
                    members.Add(sx200IP);
                    sx200IP.SlotInfo = (slot.SelectedIndex >= 0) ? sx.D922Info[slot.SelectedIndex] : null;
                }
                else
                {
                    sx200IP.SlotInfo = null;
                }
                if (managerButton.IsChecked == true) manager = sx200IP;
            }

            sx.SetIF200IPMember(members);
            sx.SetIF200IPManager(manager);
            m_notify.Update(this, sx);
        }
    }
}
