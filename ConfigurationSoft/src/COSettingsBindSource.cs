using System;
using System.ComponentModel;
using System.Data;

using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// The CO trunk settings FunctionSettings3 edits, read from and written straight back to the
    /// unit's CO row. The DIL stations are shown as sta_no and stored as "id:line_no", as the cfg
    /// importer stores them. The wait-call-tone box edits is_pag_signal of the unit's Func row, as
    /// on FunctionSettings1; without a Func row it shows off and changes nothing.
    /// </summary>
    public class COSettingsBindSource : INotifyPropertyChanged
    {
        private ConfigDataSet m_db;
        private DataRow m_co;
        private DataRow m_func;
        private string m_systemName;

        public event PropertyChangedEventHandler PropertyChanged;

        public COSettingsBindSource(ConfigDataSet db, DataRow coUnit, DataRow func)
        {
            m_db = db;
            m_co = coUnit;
            m_func = func;
            m_systemName = coUnit["system_name"].ToString();
        }

        public string COName
        {
            get { return m_co["co_name"].ToString(); }
            set { SetValue("co_name", value, "COName"); }
        }

        public string XferTel
        {
            get { return m_co["xfer_telephone"].ToString(); }
            set { SetValue("xfer_telephone", value, "XferTel"); }
        }

        public bool DIDEnable
        {
            get { return (bool)m_co["is_enable_did"]; }
            set { SetValue("is_enable_did", value, "DIDEnable"); }
        }

        public bool DILEnable
        {
            get { return (bool)m_co["is_enable_dil"]; }
            set { SetValue("is_enable_dil", value, "DILEnable"); }
        }

        public bool COCallEnable
        {
            get { return (bool)m_co["is_enable_co_call"]; }
            set { SetValue("is_enable_co_call", value, "COCallEnable"); }
        }

        public bool COPasswdEnable
        {
            get { return (bool)m_co["is_enable_co_passwd"]; }
            set { SetValue("is_enable_co_passwd", value, "COPasswdEnable"); }
        }

        public bool CallTone
        {
            get { return m_func != null && (bool)m_func["is_pag_signal"]; }
            set
            {
                if (m_func != null)
                {
                    m_func["is_pag_signal"] = value;
                }
            }
        }

        /// <summary>pag_delay of the Func row, as FunctionSettings1's Delay Time; 0 without one.</summary>
        public byte PagDelay
        {
            get { return m_func != null ? (byte)m_func["pag_delay"] : (byte)0; }
            set
            {
                if (m_func != null)
                {
                    m_func["pag_delay"] = value;
                }
            }
        }

        public string RepSta { get { return GetStaNo("dil_representative_sta"); } set { SetStaNo("dil_representative_sta", value, "RepSta"); } }
        public string MemberSta1 { get { return GetStaNo("dil_member_sta1"); } set { SetStaNo("dil_member_sta1", value, "MemberSta1"); } }
        public string MemberSta2 { get { return GetStaNo("dil_member_sta2"); } set { SetStaNo("dil_member_sta2", value, "MemberSta2"); } }
        public string MemberSta3 { get { return GetStaNo("dil_member_sta3"); } set { SetStaNo("dil_member_sta3", value, "MemberSta3"); } }

        private string GetStaNo(string column)
        {
            int staNo = new CommonFunctions().IDLineNoToStaNoConverter(m_co[column].ToString(), m_db.Station, m_systemName);
            return staNo < 0 ? "" : staNo.ToString();
        }

        /// <summary>A station number that no station has clears the column.</summary>
        private void SetStaNo(string column, string staNo, string name)
        {
            int no;
            string value = "";
            if (int.TryParse(staNo, out no))
            {
                value = new CommonFunctions().StaNoToIDLineNoConverter(no, m_db.Station, m_systemName);
            }
            SetValue(column, value, name);
        }

        private void SetValue(string column, object value, string name)
        {
            m_co[column] = value;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
