/*
 * Code-behind for the network settings control. The constructor builds the bit-rate range table
 * and disables the layout, and the Loaded event calls Initialization with ID, so DB, SystemName
 * and ID must be set before the control loads. Text box handlers pass the box name and text to the
 * Check methods on focus loss or Return, and those methods pick the column from the name. Radio
 * buttons, the bit-rate combo, the network ID box and the WAN checkbox write directly into the
 * shared equipment row.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ConfigurationSoft
{
    /// <summary>
    /// Network Settings
    /// </summary>
    public partial class NetworkSettings : UserControl
    {
        /// <summary>
        /// UpdateAll rebuilds this on every call and uses it as the DataContext.
        /// </summary>
        private NetworkSettingsBindSource m_eqBindSource;
        /// <summary>
        /// The equipment row every handler edits; it is null when Initialization finds no match.
        /// </summary>
        private DataRow m_equipment;
        /// <summary>
        /// False while Initialization sets controls from stored values, so the selection and radio
        /// handlers do not write back; it becomes true once a row is loaded.
        /// </summary>
        private bool m_updateFlag;
        /// <summary>
        /// Three rows, for the High, Middle and Low specs, of 23 range strings each, indexed by the
        /// bit-rate combo position. Each row grows by a fixed step: 130, 98 and 49.5.
        /// </summary>
        private string[,] m_rangeList;

        public NetworkSettings()
        {
            InitializeComponent();
            m_rangeList = new string[3, 23];
            //Spec 1
            m_rangeList[0, 0] = "130";
            m_rangeList[0, 1] = "260";
            m_rangeList[0, 2] = "390";
            m_rangeList[0, 3] = "520";
            m_rangeList[0, 4] = "650";
            m_rangeList[0, 5] = "780";
            m_rangeList[0, 6] = "910";
            m_rangeList[0, 7] = "1040";
            m_rangeList[0, 8] = "1170";
            m_rangeList[0, 9] = "1300";
            m_rangeList[0, 10] = "1430";
            m_rangeList[0, 11] = "1560";
            m_rangeList[0, 12] = "1690";
            m_rangeList[0, 13] = "1820";
            m_rangeList[0, 14] = "1950";
            m_rangeList[0, 15] = "2080";
            m_rangeList[0, 16] = "2210";
            m_rangeList[0, 17] = "2340";
            m_rangeList[0, 18] = "2470";
            m_rangeList[0, 19] = "2600";
            m_rangeList[0, 20] = "2730";
            m_rangeList[0, 21] = "2860";
            m_rangeList[0, 22] = "2990";

            //Spec 2
            m_rangeList[1, 0] = "98";
            m_rangeList[1, 1] = "196";
            m_rangeList[1, 2] = "294";
            m_rangeList[1, 3] = "392";
            m_rangeList[1, 4] = "490";
            m_rangeList[1, 5] = "588";
            m_rangeList[1, 6] = "686";
            m_rangeList[1, 7] = "784";
            m_rangeList[1, 8] = "882";
            m_rangeList[1, 9] = "980";
            m_rangeList[1, 10] = "1078";
            m_rangeList[1, 11] = "1176";
            m_rangeList[1, 12] = "1274";
            m_rangeList[1, 13] = "1372";
            m_rangeList[1, 14] = "1470";
            m_rangeList[1, 15] = "1568";
            m_rangeList[1, 16] = "1666";
            m_rangeList[1, 17] = "1764";
            m_rangeList[1, 18] = "1862";
            m_rangeList[1, 19] = "1960";
            m_rangeList[1, 20] = "2058";
            m_rangeList[1, 21] = "2156";
            m_rangeList[1, 22] = "2254";

            //Spec 3
            m_rangeList[2, 0] = "49.5";
            m_rangeList[2, 1] = "99";
            m_rangeList[2, 2] = "148.5";
            m_rangeList[2, 3] = "198";
            m_rangeList[2, 4] = "247.5";
            m_rangeList[2, 5] = "297";
            m_rangeList[2, 6] = "346.5";
            m_rangeList[2, 7] = "396";
            m_rangeList[2, 8] = "445.5";
            m_rangeList[2, 9] = "495";
            m_rangeList[2, 10] = "544.5";
            m_rangeList[2, 11] = "594";
            m_rangeList[2, 12] = "643.5";
            m_rangeList[2, 13] = "693";
            m_rangeList[2, 14] = "742.5";
            m_rangeList[2, 15] = "792";
            m_rangeList[2, 16] = "841.5";
            m_rangeList[2, 17] = "891";
            m_rangeList[2, 18] = "940.5";
            m_rangeList[2, 19] = "990";
            m_rangeList[2, 20] = "1039.5";
            m_rangeList[2, 21] = "1089";
            m_rangeList[2, 22] = "1138.5";

            // The layout stays disabled until Initialization finds the equipment row.
            LayoutRoot.IsEnabled = false;
            m_updateFlag = false;
        }

        /// <summary>
        /// DataBase data. (Set variable) 
        /// </summary>
        public ConfigDataSet DB { get; set; }

        /// <summary>
        /// Target system name. (Set variable) 
        /// </summary>
        public String SystemName { get; set; }

        /// <summary>
        /// Id. (Set variable)
        /// </summary>
        public int ID { private get; set; }

        /// <summary>
        /// Main process invoked when IPAddress input is canceled.
        /// </summary>
        private void IPAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox ipAddressObject = (TextBox)sender;
            // The TextBox name decides which column CheckIPAddress writes, so the XAML names must
            // match, case aside, the names it tests.
            CheckIPAddress(ipAddressObject.Name, ipAddressObject.Text);
        }

        /// <summary>
        /// Main process invoked when a key is downed.
        /// </summary>
        private void IPAddress_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox ipAddressObject = (TextBox)sender;
            // Only Return runs the check. Keypad and period keys hit an empty branch, and the
            // event is not marked handled, so every key still reaches the box.
            switch (e.Key)
            {
                case Key.Return:
                    CheckIPAddress(ipAddressObject.Name, ipAddressObject.Text);
                    break;
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                case Key.Multiply:
                case Key.Add:
                case Key.Separator:
                case Key.Subtract:
                case Key.Decimal:
                case Key.OemPeriod:
                    break;
            }
        }

        /// <summary>
        /// Main process invoked when Subnet Mask input is canceled.
        /// </summary>
        private void SubnetMask_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox subnetMask = (TextBox)sender;
            // Focus loss applies the typed mask through CheckSubnetMask; an empty result there
            // keeps the stored mask.
            CheckSubnetMask(subnetMask.Text);
        }

        /// <summary>
        /// Main process invoked when a key is downed.
        /// </summary>
        private void SubnetMask_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox subnetMask = (TextBox)sender;
            switch (e.Key)
            {
                case Key.Return:
                    CheckSubnetMask(subnetMask.Text);
                    break;
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                case Key.Multiply:
                case Key.Add:
                case Key.Separator:
                case Key.Subtract:
                case Key.Decimal:
                case Key.OemPeriod:
                    break;
            }
        }

        /// <summary>
        /// Main process invoked when Port input is canceled.
        /// </summary>
        private void PortInput_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBoxObject = (TextBox)sender;
            // As with IP addresses, the TextBox name selects the port column, and text that does
            // not parse or is out of range leaves the row unchanged.
            CheckPortNo(textBoxObject.Name, textBoxObject.Text);
        }

        /// <summary>
        /// Main process invoked when a key is downed.
        /// </summary>
        private void PortInput_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBoxObject = (TextBox)sender;
            switch (e.Key)
            {
                case Key.Return:
                    CheckPortNo(textBoxObject.Name, textBoxObject.Text);
                    break;
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                case Key.Multiply:
                case Key.Add:
                case Key.Separator:
                case Key.Subtract:
                case Key.Decimal:
                case Key.OemPeriod:
                    break;
            }
        }

        /// <summary>
        /// Main process invoked when Network ID input is canceled.
        /// </summary>
        private void NetworkIDInput_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBoxObject = (TextBox)sender;
            short netId = 0;
            // Network IDs 1 to 192 are written straight into the row without rebinding. Anything
            // else, including text that does not parse, rebinds the view to the row.
            if (short.TryParse(textBoxObject.Text, out netId) && 0 < netId && netId < 193)
            {
                m_equipment["network_id"] = netId;
            }
            else
            {
                UpdateAll();
            }
        }

        /// <summary>
        /// Main process invoked when a key is downed.
        /// </summary>
        private void NetworkIDInput_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBoxObject = (TextBox)sender;
            switch (e.Key)
            {
                case Key.Return:
                    // Return applies the same 1 to 192 test as focus loss.
                    short netId = 0;
                    if (short.TryParse(textBoxObject.Text, out netId) && 0 < netId && netId < 193)
                    {
                        m_equipment["network_id"] = netId;
                    }
                    else
                    {
                        UpdateAll();
                    }
                    break;
            }
        }

        /// <summary>
        /// Main process invoked when a radio button is toggled. 
        /// </summary>
        private void Spec_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton selectedRadio = (RadioButton)sender;
            string name = selectedRadio.Name;
            // Matching is by the radio button's Name: Spec1 is High, Spec2 is Middle and Spec3 is
            // Low. Any other name does nothing.
            switch (name)
            {
                case "Spec1":
                    SetFS(StreamSpec.High);
                    break;
                case "Spec2":
                    SetFS(StreamSpec.Middle);
                    break;
                case "Spec3":
                    SetFS(StreamSpec.Low);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Main process invoked when the selection of BitRate is changed. 
        /// </summary>
        private void BitRateSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBt = (ComboBox)sender;
            // Ignored while Initialization runs and when the combo is empty. The item's content
            // text is stored as range, which is what Initialization later matches against.
            if (m_updateFlag && comboBt.Items.Count != 0)
            {
                var selected = (ComboBoxItem)comboBt.SelectedItem;
                m_equipment["range"] = selected.Content.ToString();
            }
        }

        /// <summary>
        /// Main process invoked when the dialog is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Initialization runs on each Loaded event using the ID set beforehand.
            Initialization(ID);
        }

        /// <summary>
        /// Main process invoked when the checked state of 'Set webserver and the Paging port differently to LAN port' is downed.
        /// </summary>
        private void checkBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking resets network_id to 1 and copies the LAN IP address and ports into the
            // WAN columns, so LAN and WAN match again; the view is then rebound.
            m_equipment["network_id"] = 1;
            m_equipment["wan_ip_addr"] = m_equipment["ip_address"];
            m_equipment["wan_webs_port"] = m_equipment["webs_port"];
            m_equipment["wan_tcp_port"] = m_equipment["tcp_port"];
            m_equipment["wan_udp_port"] = m_equipment["udp_port"];
            UpdateAll();
        }
    }
}
