using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dictionary;
using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// FunctionSettings4.xaml の相互作用ロジック (AF)
    /// The AF row of the unit is the DataContext, so the bound boxes read and write its columns.
    /// ext_ctrl_id is stored as "id:x" and shown as "ex_id:x". The time events of the schedule in
    /// schedule_id are edited in EventSettingPanelCtrl.
    /// </summary>
    public partial class FunctionSettings4 : UserControl
    {
        private DataRow m_af;

        public FunctionSettings4()
        {
            InitializeComponent();
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }
        public int ID { private get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID);
        }

        public void InitLanguage(LanguageData lngData)
        {
            EventSettingPanelCtrl.InitLanguage(lngData);
        }

        public void Initialization(int id)
        {
            LayoutRoot.IsEnabled = false;
            m_af = null;
            DataView af = new DataView(DB.AF, "system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id, "", DataViewRowState.CurrentRows);
            if (af.Count != 0)
            {
                m_af = af[0].Row;
                DataContext = af[0];
                ExtCtrlID.Text = ToExIDAndNo(m_af["ext_ctrl_id"].ToString());
                LoadTimeEvents();
                LayoutRoot.IsEnabled = true;
            }
            else
            {
                DataContext = null;
            }
        }

        /// <summary>
        /// Shows the events of the AF's schedule; schedule 0 means none.
        /// </summary>
        private void LoadTimeEvents()
        {
            EventSettingPanelCtrl.DB = DB;
            EventSettingPanelCtrl.SystemName = SystemName;
            EventSettingPanelCtrl.ID = (short)m_af["id"];
            EventSettingPanelCtrl.ScheduleNo = (byte)m_af["schedule_id"];
            EventSettingPanelCtrl.ClearEventData();
            foreach (DataRow row in DB.TimeEvent.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + m_af["id"].ToString(), "event_no"))
            {
                EventSettingPanelCtrl.AddEventData(row);
            }
            EventSettingPanelCtrl.IsEnabled = EventSettingPanelCtrl.ScheduleNo > 0;
            EventSettingPanelCtrl.Initialization();
        }

        private void ScheduleNo_LostFocus(object sender, RoutedEventArgs e)
        {
            if (m_af != null)
            {
                LoadTimeEvents();
            }
        }

        private void ExtCtrlID_LostFocus(object sender, RoutedEventArgs e)
        {
            if (m_af != null)
            {
                m_af["ext_ctrl_id"] = ToIDAndNo(ExtCtrlID.Text);
                ExtCtrlID.Text = ToExIDAndNo(m_af["ext_ctrl_id"].ToString());
            }
        }

        /// <summary>"id:x" to "ex_id:x"; "" when the id is not an equipment.</summary>
        private string ToExIDAndNo(string idAndNo)
        {
            stEquipmentAndSomeNo eq = new CommonFunctions().GetEquipmentAndNoFromStringWithID(idAndNo, DB.Equipment, SystemName);
            int colon = idAndNo.IndexOf(':');
            return (eq.equipment > 0 && colon != -1) ? eq.equipment.ToString() + idAndNo.Substring(colon) : "";
        }

        /// <summary>"ex_id:x" to "id:x", as the cfg importer stores it; "" when ex_id is unknown.</summary>
        private string ToIDAndNo(string exIdAndNo)
        {
            int colon = exIdAndNo.IndexOf(':');
            short exId;
            if (colon != -1 && short.TryParse(exIdAndNo.Substring(0, colon), out exId))
            {
                short id = new CommonFunctions().EquipmentNotoIDConverter(exId, DB.Equipment, SystemName);
                if (id != -1)
                {
                    return id.ToString() + exIdAndNo.Substring(colon);
                }
            }
            return "";
        }
    }
}
