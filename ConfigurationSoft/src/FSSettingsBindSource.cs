/*
 * Keeps a copy of one row's sixteen destination address and port pairs, plus a source address and
 * a multicast address, in plain fields that the screen binds to. The constructor fills the fields
 * directly, so building the source raises no event. After that, every write goes through a
 * property setter, which stores the value and hands the property's own name to OnChange. OnChange
 * passes that name to both events, so one edit refreshes the bindings and also reaches the
 * listener of ChangeParameterEvent. The row itself is not kept, so nothing is read from it again
 * after construction.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// The destinations and sources FSSettings shows, read from one SamplingAdjust row when the
    /// source is built. Every property change is announced twice: to the bindings, and through
    /// ChangeParameterEvent with the property name, on which FSSettings writes the value back into
    /// the row. A null row gives empty addresses and port 0.
    /// </summary>
    public class FSSettingsBindSource : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised first by OnChange with the exact property name, so a binding on that name reads
        /// the getter again.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised with the name of the property that changed.</summary>
        public event Action<string> ChangeParameterEvent;

        /// <summary>
        /// Destination addresses 1 to 16, filled from the syn1_dest_ip to syn16_dest_ip columns and
        /// paired by number with m_port1 to m_port16.
        /// </summary>
        private string m_ip1;
        private string m_ip2;
        private string m_ip3;
        private string m_ip4;
        private string m_ip5;
        private string m_ip6;
        private string m_ip7;
        private string m_ip8;
        private string m_ip9;
        private string m_ip10;
        private string m_ip11;
        private string m_ip12;
        private string m_ip13;
        private string m_ip14;
        private string m_ip15;
        private string m_ip16;
        /// <summary>
        /// Destination ports 1 to 16; when the row is null they keep the int field default of 0,
        /// because only the strings are assigned in the else branch.
        /// </summary>
        private int m_port1;
        private int m_port2;
        private int m_port3;
        private int m_port4;
        private int m_port5;
        private int m_port6;
        private int m_port7;
        private int m_port8;
        private int m_port9;
        private int m_port10;
        private int m_port11;
        private int m_port12;
        private int m_port13;
        private int m_port14;
        private int m_port15;
        private int m_port16;
        /// <summary>
        /// Filled from syn_source and syn_multi, and empty like the addresses when the row is null.
        /// </summary>
        private string m_recvIP;
        private string m_recvMCastIP;

        public FSSettingsBindSource(DataRow samplingAdjust)
        {
            if (samplingAdjust != null)
            {
                // ToString turns a DBNull cell into an empty string, so an unset address shows as
                // an empty box instead of failing.
                m_ip1 = samplingAdjust["syn1_dest_ip"].ToString();
                m_ip2 = samplingAdjust["syn2_dest_ip"].ToString();
                m_ip3 = samplingAdjust["syn3_dest_ip"].ToString();
                m_ip4 = samplingAdjust["syn4_dest_ip"].ToString();
                m_ip5 = samplingAdjust["syn5_dest_ip"].ToString();
                m_ip6 = samplingAdjust["syn6_dest_ip"].ToString();
                m_ip7 = samplingAdjust["syn7_dest_ip"].ToString();
                m_ip8 = samplingAdjust["syn8_dest_ip"].ToString();
                m_ip9 = samplingAdjust["syn9_dest_ip"].ToString();
                m_ip10 = samplingAdjust["syn10_dest_ip"].ToString();
                m_ip11 = samplingAdjust["syn11_dest_ip"].ToString();
                m_ip12 = samplingAdjust["syn12_dest_ip"].ToString();
                m_ip13 = samplingAdjust["syn13_dest_ip"].ToString();
                m_ip14 = samplingAdjust["syn14_dest_ip"].ToString();
                m_ip15 = samplingAdjust["syn15_dest_ip"].ToString();
                m_ip16 = samplingAdjust["syn16_dest_ip"].ToString();
                // Unlike the addresses, each port is unboxed with a cast, so the cell must hold a
                // boxed int: DBNull or a value of another numeric type throws
                // InvalidCastException, and no source is built.
                m_port1 = (int)samplingAdjust["syn1_dest_port"];
                m_port2 = (int)samplingAdjust["syn2_dest_port"];
                m_port3 = (int)samplingAdjust["syn3_dest_port"];
                m_port4 = (int)samplingAdjust["syn4_dest_port"];
                m_port5 = (int)samplingAdjust["syn5_dest_port"];
                m_port6 = (int)samplingAdjust["syn6_dest_port"];
                m_port7 = (int)samplingAdjust["syn7_dest_port"];
                m_port8 = (int)samplingAdjust["syn8_dest_port"];
                m_port9 = (int)samplingAdjust["syn9_dest_port"];
                m_port10 = (int)samplingAdjust["syn10_dest_port"];
                m_port11 = (int)samplingAdjust["syn11_dest_port"];
                m_port12 = (int)samplingAdjust["syn12_dest_port"];
                m_port13 = (int)samplingAdjust["syn13_dest_port"];
                m_port14 = (int)samplingAdjust["syn14_dest_port"];
                m_port15 = (int)samplingAdjust["syn15_dest_port"];
                m_port16 = (int)samplingAdjust["syn16_dest_port"];
                m_recvIP = samplingAdjust["syn_source"].ToString();
                m_recvMCastIP = samplingAdjust["syn_multi"].ToString();
            }
            else
            {
                // Only the strings need setting here; the ports already hold 0 from their field
                // defaults.
                m_ip1 = "";
                m_ip2 = "";
                m_ip3 = "";
                m_ip4 = "";
                m_ip5 = "";
                m_ip6 = "";
                m_ip7 = "";
                m_ip8 = "";
                m_ip9 = "";
                m_ip10 = "";
                m_ip11 = "";
                m_ip12 = "";
                m_ip13 = "";
                m_ip14 = "";
                m_ip15 = "";
                m_ip16 = "";
                m_recvIP = "";
                m_recvMCastIP = "";
            }
        }

        /// <summary>
        /// Each setter stores the value before calling OnChange, so handlers read the new value
        /// through the getter. There is no equality check, so writing an unchanged value still
        /// raises both events. The name passed must match the property name, or a binding on that
        /// property is not refreshed.
        /// </summary>
        public string IP1 { get { return m_ip1; } set { m_ip1 = value; OnChange("IP1"); } }
        public string IP2 { get { return m_ip2; } set { m_ip2 = value; OnChange("IP2"); } }
        public string IP3 { get { return m_ip3; } set { m_ip3 = value; OnChange("IP3"); } }
        public string IP4 { get { return m_ip4; } set { m_ip4 = value; OnChange("IP4"); } }
        public string IP5 { get { return m_ip5; } set { m_ip5 = value; OnChange("IP5"); } }
        public string IP6 { get { return m_ip6; } set { m_ip6 = value; OnChange("IP6"); } }
        public string IP7 { get { return m_ip7; } set { m_ip7 = value; OnChange("IP7"); } }
        public string IP8 { get { return m_ip8; } set { m_ip8 = value; OnChange("IP8"); } }
        public string IP9 { get { return m_ip9; } set { m_ip9 = value; OnChange("IP9"); } }
        public string IP10 { get { return m_ip10; } set { m_ip10 = value; OnChange("IP10"); } }
        public string IP11 { get { return m_ip11; } set { m_ip11 = value; OnChange("IP11"); } }
        public string IP12 { get { return m_ip12; } set { m_ip12 = value; OnChange("IP12"); } }
        public string IP13 { get { return m_ip13; } set { m_ip13 = value; OnChange("IP13"); } }
        public string IP14 { get { return m_ip14; } set { m_ip14 = value; OnChange("IP14"); } }
        public string IP15 { get { return m_ip15; } set { m_ip15 = value; OnChange("IP15"); } }
        public string IP16 { get { return m_ip16; } set { m_ip16 = value; OnChange("IP16"); } }
        /// <summary>
        /// Any int is stored, negatives and values above 65535 included, because no range is
        /// checked before the events fire.
        /// </summary>
        public int Port1 { get { return m_port1; } set { m_port1 = value; OnChange("Port1"); } }
        public int Port2 { get { return m_port2; } set { m_port2 = value; OnChange("Port2"); } }
        public int Port3 { get { return m_port3; } set { m_port3 = value; OnChange("Port3"); } }
        public int Port4 { get { return m_port4; } set { m_port4 = value; OnChange("Port4"); } }
        public int Port5 { get { return m_port5; } set { m_port5 = value; OnChange("Port5"); } }
        public int Port6 { get { return m_port6; } set { m_port6 = value; OnChange("Port6"); } }
        public int Port7 { get { return m_port7; } set { m_port7 = value; OnChange("Port7"); } }
        public int Port8 { get { return m_port8; } set { m_port8 = value; OnChange("Port8"); } }
        public int Port9 { get { return m_port9; } set { m_port9 = value; OnChange("Port9"); } }
        public int Port10 { get { return m_port10; } set { m_port10 = value; OnChange("Port10"); } }
        public int Port11 { get { return m_port11; } set { m_port11 = value; OnChange("Port11"); } }
        public int Port12 { get { return m_port12; } set { m_port12 = value; OnChange("Port12"); } }
        public int Port13 { get { return m_port13; } set { m_port13 = value; OnChange("Port13"); } }
        public int Port14 { get { return m_port14; } set { m_port14 = value; OnChange("Port14"); } }
        public int Port15 { get { return m_port15; } set { m_port15 = value; OnChange("Port15"); } }
        public int Port16 { get { return m_port16; } set { m_port16 = value; OnChange("Port16"); } }
        /// <summary>
        /// The source and multicast addresses follow the same store-then-notify pattern under the
        /// names RecvIP and RecvMCastIP.
        /// </summary>
        public string RecvIP { get { return m_recvIP; } set { m_recvIP = value; OnChange("RecvIP"); } }
        public string RecvMCastIP { get { return m_recvMCastIP; } set { m_recvMCastIP = value; OnChange("RecvMCastIP"); } }

        /// <summary>
        /// Example: setting Port3 to 5000 stores 5000 in m_port3, raises PropertyChanged with
        /// "Port3", then calls ChangeParameterEvent("Port3"), so bindings update before the
        /// parameter listener runs.
        /// </summary>
        private void OnChange(string name)
        {
            // Each event is tested for null, so with no subscribers a setter only stores the
            // value.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
            if (ChangeParameterEvent != null)
            {
                ChangeParameterEvent(name);
            }
        }
    }
}
